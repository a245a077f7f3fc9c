# Builds the stand-in for the Windows host functions (stubs/), then runs the tests or the program.
export LD_LIBRARY_PATH := $(CURDIR)/stubs
STUBS = stubs/libuser32.so stubs/libkernel32.so
RUN_KEY = $(HOME)/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run

stubs/lib%.so: stubs/%.c
	gcc -shared -fPIC -Wall -o $@ $< -lX11 -lpthread

test: $(STUBS)
	xvfb-run -a dotnet test tests

run: $(STUBS)
	dotnet build src
	mkdir -p $(RUN_KEY)
	mono src/bin/Debug/net48/CapturaImagen.exe
