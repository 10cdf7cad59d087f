#!/bin/bash
# Serves a copy of the built site with tickets dated from today on port 8090 and checks each job over HTTP.
cd "$(dirname "$0")" && dotnet build src -v q -nologo || exit 1
site=$(mktemp -d) p=0 f=0 u=http://127.0.0.1:8090/Admin/TicketsAdmin
cp -r src/. $site
t() { echo "<ticket id='$1' title='T$1' status_id='$2' status='S$2' created='$(date -d "-$3 days" +%F)'/>"; }
echo "<tickets>$(t 1 1 0; t 2 1 7; t 3 2 20)</tickets>" > $site/App_Data/Tickets.xml
setsid bash start.sh $site 8090 >/dev/null 2>&1 & trap "kill -- -$!" EXIT
for i in {1..30}; do curl -sf $u/Dashboard >/dev/null && break; sleep 2; done
get() { curl -sf "$u/$1" | grep -o "$2" | tr '\n' ' '; }
check() { if [ "$2" == "$3" ]; then ((p++)); else ((f++)); echo "FAIL $1: $2"; fi; }
check page "$(get Dashboard 'jquery.min.js\|/Admin/TicketsAdmin/Dashboard[A-Za-z]*')" 'jquery.min.js /Admin/TicketsAdmin/Dashboardsummary /Admin/TicketsAdmin/DashboardDet '
check summary "$(get Dashboardsummary '.*')" '[[{"type":"S1","count":2,"status_id":"1"},{"type":"S2","count":1,"status_id":"2"}]] '
check today "$(get 'DashboardDet?days=0' '.*')" '[[{"type":"S1","count":1,"status_id":"1"}]] '
check 7days "$(get 'DashboardDet?days=7' '.*')" '[[{"type":"S1","count":2,"status_id":"1"}]] '
check mode1 "$(get 'AdminDashboard?Mode=1&Type=1' '>T.<')" '>T1< >T2< '
check mode2 "$(get 'AdminDashboard?Mode=2&Type=S1&days=0' '>T.<')" '>T1< '
check script "$(chromium --headless --no-sandbox --disable-gpu --disable-background-networking --disable-component-update --no-first-run \
  --virtual-time-budget=5000 --dump-dom $u/Dashboard 2>/dev/null | grep -o 'fs_[hc][a-z]*">[^<]*\|href="[^"]*' | sed 's/.*[>?]//' | tr '\n' ' ')" \
  'S1 2 Mode=1&amp;Type=1 S2 1 Mode=1&amp;Type=2 S1 1 Mode=2&amp;Type=S1&amp;days=0 '
echo "$p passed, $f failed"
((f == 0))
