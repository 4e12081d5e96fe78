# Builds the assistant, the stand-ins (stubs/) and the tests; `make test` runs the tests and
# `make run` starts the assistant (see README).
APP := src/bin/Debug
TESTS := tests/bin/Debug
WIN32 := stubs/win32/build
LIBS := libuser32.so libUser32.so libUser32.DLL.so libkernel32.so
export LD_LIBRARY_PATH := $(CURDIR)/$(WIN32):$(LD_LIBRARY_PATH)
export PATH := $(CURDIR)/stubs/empty/build:$(PATH)
export MONO_IOMAP := all

.PHONY: all build test run
all: build

build: $(WIN32)/libwin32.so stubs/empty/build/empty stubs/client/build/mm2game.exe
	dotnet build -nologo -v q tests/assistant.tests.csproj
	cp stubs/client/build/mm2game.exe $(APP)/
	cp stubs/client/build/mm2game.exe $(TESTS)/

$(WIN32)/libwin32.so: stubs/win32/win32.c
	mkdir -p $(WIN32)
	gcc -shared -fPIC -O2 -Wall -o $@ $< -lX11 -lpthread
	cd $(WIN32) && for n in $(LIBS); do ln -sf libwin32.so $$n; done

stubs/empty/build/empty: stubs/empty/empty.c
	mkdir -p stubs/empty/build
	gcc -O2 -Wall -o $@ $<

stubs/client/build/mm2game.exe: stubs/client/client.cs
	mkdir -p stubs/client/build
	mcs -nologo -target:winexe -out:$@ -r:System.Windows.Forms -r:System.Drawing $<

# With no DISPLAY, a virtual screen (Xvfb) and a system tray (trayer) are started first.
DESKTOP = if [ -z "$$DISPLAY" ]; then export DISPLAY=:57; \
	Xvfb :57 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; \
	trayer --edge top --align right --widthtype pixel --width 200 >/dev/null 2>&1 & sleep 1; fi

# Mono now and then aborts while shutting down after the runner's summary, so the summary
# decides: some tests ran and none failed.
test: build
	$(DESKTOP); cd $(TESTS) && { mono assistant.tests.exe 2>&1; true; } | tee test.log
	grep -Eq "Total: [1-9][0-9]*, Errors: 0, Failed: 0," $(TESTS)/test.log

run: build
	$(DESKTOP); cd $(APP) && mono assistant.exe
