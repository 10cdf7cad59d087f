#!/bin/bash
# Builds the site and serves SITE (default src) on localhost:PORT (default 8080) through nginx and fastcgi-mono-server4.
cd "$(dirname "$0")" && dotnet build src -v q -nologo || exit 1
site=$(realpath "${1:-src}") port=${2:-8080} conf=$(mktemp -d)
echo "pid $conf/pid; error_log stderr; events {} http { access_log off; server { listen $port;
location / { fastcgi_pass 127.0.0.1:$((port + 1)); include /etc/nginx/fastcgi.conf; } } }" > $conf/nginx.conf
trap 'kill 0' EXIT
fastcgi-mono-server4 /applications=/:$site /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c $conf/nginx.conf -g 'daemon off;'
