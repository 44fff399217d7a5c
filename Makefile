# Builds the program, its tests and the Windows CE stand-in (stubs/coredll); see README.md.
NUGET_PACKAGES ?= $(HOME)/.nuget/packages
APP = src/BIS_C_WinCE_App/bin/Debug/net48
TESTS = tests/bin/Debug/net48

build: stubs/coredll/libcoredll.so
	dotnet build tests/Tests.csproj
	cp stubs/coredll/libcoredll.so $(APP)/
	cp stubs/coredll/libcoredll.so $(TESTS)/

stubs/coredll/libcoredll.so: stubs/coredll/coredll.c
	gcc -shared -fPIC -o $@ $< -lX11

test: build
	xvfb-run -a mono $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe $(TESTS)/Tests.dll -noshadow

run: build
	mono $(APP)/BIS_C_WinCE_App.exe

.PHONY: build test run
