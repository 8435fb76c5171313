APP = src/WindowsFormsApp_Jalnerex
OUT = $(APP)/bin/Debug/net48
LIBS = build/libuser32.so build/libUser32.so build/libmodemlines.so
STUBENV = LD_LIBRARY_PATH=$(CURDIR)/build LD_PRELOAD=$(CURDIR)/build/libmodemlines.so

all: $(LIBS)
	dotnet build $(APP)/WindowsFormsApp_Jalnerex.csproj

build/libuser32.so: stubs/user32.c
	mkdir -p build
	gcc -shared -fPIC -O2 -o $@ $<

build/libUser32.so: build/libuser32.so
	cp $< $@

build/libmodemlines.so: stubs/modemlines.c
	mkdir -p build
	gcc -shared -fPIC -O2 -o $@ $< -ldl

test: all
	$(STUBENV) xvfb-run -a dotnet test tests/WindowsFormsApp_Jalnerex.Tests

run: all
	cd $(OUT) && { python3 $(CURDIR)/stubs/board.py COM1 firmware.img & BOARD=$$!; \
	$(STUBENV) mono WindowsFormsApp_Jalnerex.exe; kill $$BOARD; }

.PHONY: all test run
