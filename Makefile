# make: build the WebMatrix.WebData stand-in, check App_Code, create the database when it is missing.
# make run: serve the site at http://127.0.0.1:8080/. make test: serve it at :8081 and run the tests.
MONO = /usr/lib/mono/4.5
REFS = -r:System.Web.dll -r:System.Web.ApplicationServices.dll -r:System.Web.Extensions.dll -r:System.Data.dll -r:$(MONO)/System.Web.WebPages.dll -r:$(MONO)/WebMatrix.Data.dll
SERVE = fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1

all: src/bin/WebMatrix.WebData.dll build/App_Code.dll src/App_Data/StarterSite.sqlite

src/bin/WebMatrix.WebData.dll: stubs/WebMatrix.WebData/WebSecurity.cs
	mkdir -p src/bin
	mcs -target:library -out:$@ $(REFS) $<

build/App_Code.dll: src/bin/WebMatrix.WebData.dll src/App_Code/*.cs
	mkdir -p build
	mcs -target:library -out:$@ $(REFS) -r:$< src/App_Code/*.cs

src/App_Data/StarterSite.sqlite:
	sqlite3 $@ < src/App_Data/StarterSite.sql

run: all
	$(SERVE):9000 & nginx -p $(CURDIR)/ -c nginx.conf

test: all
	sed 's/8080/8081/; s/9000/9001/; s/nginx.pid/test-nginx.pid/' nginx.conf > build/test-nginx.conf
	$(SERVE):9001 & f=$$!; nginx -p $(CURDIR)/ -c build/test-nginx.conf & n=$$!; \
	for i in $$(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8081/ && break; sleep 2; done; \
	dotnet test tests; r=$$?; kill $$f $$n; exit $$r

.PHONY: all run test
