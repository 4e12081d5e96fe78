/*
 * Stand-in for the Windows tool "empty" that the assistant's cleanMemory starts as
 * "empty mm2game" to empty the clients' working sets (see README). Here: for each running
 * process whose command line contains the argument, it asks Linux to page that process's memory
 * out (process_madvise with MADV_PAGEOUT over its mappings) and prints the pid with its resident
 * size before and after.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <sys/uio.h>
#include <unistd.h>

#ifndef MADV_PAGEOUT
#define MADV_PAGEOUT 21
#endif
#ifndef SYS_pidfd_open
#define SYS_pidfd_open 434
#endif
#ifndef SYS_process_madvise
#define SYS_process_madvise 440
#endif

static long resident_kb(int pid)
{
    char path[64], line[256];
    long kb = -1;
    snprintf(path, sizeof path, "/proc/%d/status", pid);
    FILE *f = fopen(path, "r");
    if (!f) return -1;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "VmRSS: %ld", &kb) == 1) break;
    fclose(f);
    return kb;
}

static int matches(int pid, const char *word)
{
    char path[64], cmd[4096];
    snprintf(path, sizeof path, "/proc/%d/cmdline", pid);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    size_t n = fread(cmd, 1, sizeof cmd - 1, f);
    fclose(f);
    for (size_t i = 0; i < n; i++) if (!cmd[i]) cmd[i] = ' ';
    cmd[n] = 0;
    return n > 0 && strstr(cmd, word) != NULL;
}

/* Pages out every mapping of the process; returns the bytes advised, or -1. */
static long page_out(int pid)
{
    char path[64], line[512];
    struct iovec iov[512];
    int count = 0;
    long done = 0;
    int pidfd = syscall(SYS_pidfd_open, pid, 0);
    if (pidfd < 0) return -1;
    snprintf(path, sizeof path, "/proc/%d/maps", pid);
    FILE *f = fopen(path, "r");
    if (!f) { close(pidfd); return -1; }
    for (int more = 1; more;) {
        more = fgets(line, sizeof line, f) != NULL;
        unsigned long start, end;
        if (more && sscanf(line, "%lx-%lx", &start, &end) == 2 && !strstr(line, "[vsyscall]")) {
            iov[count].iov_base = (void *)start;
            iov[count].iov_len = end - start;
            count++;
        }
        if (count == 512 || (!more && count)) {
            long r = syscall(SYS_process_madvise, pidfd, iov, count, MADV_PAGEOUT, 0);
            if (r > 0) done += r;
            else {
                /* One bad range fails the batch: advise the ranges one by one. */
                for (int i = 0; i < count; i++) {
                    r = syscall(SYS_process_madvise, pidfd, &iov[i], 1, MADV_PAGEOUT, 0);
                    if (r > 0) done += r;
                }
            }
            count = 0;
        }
    }
    fclose(f);
    close(pidfd);
    return done;
}

int main(int argc, char **argv)
{
    if (argc < 2) {
        fprintf(stderr, "usage: empty NAME\n");
        return 1;
    }
    DIR *d = opendir("/proc");
    struct dirent *e;
    int self = getpid();
    while (d && (e = readdir(d))) {
        int pid = atoi(e->d_name);
        if (pid <= 0 || pid == self || !matches(pid, argv[1])) continue;
        long before = resident_kb(pid);
        long advised = page_out(pid);
        if (advised < 0) printf("%d %ld kB: not paged out\n", pid, before);
        else printf("%d %ld kB -> %ld kB (%ld kB advised)\n", pid, before, resident_kb(pid), advised / 1024);
    }
    if (d) closedir(d);
    return 0;
}
