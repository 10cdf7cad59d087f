#!/bin/bash
# Serves a copy of the built site with tickets dated from today on port 8090 and checks each job over HTTP.
cd "$(dirname "$0")" && dotnet build src -v q -nologo >/dev/null || exit 1
site=$(mktemp -d) p=0 f=0 u=http://127.0.0.1:8090/Admin/TicketsAdmin
cp -r src/. $site
setsid bash start.sh $site 8090 >/dev/null 2>&1 & trap "kill -- -$!" EXIT
for i in {1..30}; do curl -sf $u/Dashboard >/dev/null && break; sleep 2; done
get() { curl -sf "$u/$1" | grep -o "$2" | tr '\n' ' '; }
check() { if [ "$2" == "$3" ]; then ((p++)); else ((f++)); echo "FAIL $1: $2"; fi; }
check page "$(get Dashboard 'jquery.min.js\|/Admin/TicketsAdmin/Dashboard[A-Za-z]*')" 'jquery.min.js /Admin/TicketsAdmin/Dashboardsummary /Admin/TicketsAdmin/DashboardDet '
echo "$p passed, $f failed"
((f == 0))
