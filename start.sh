#!/usr/bin/env bash
# Builds the site when needed and starts it on http://127.0.0.1:PORT/ (PORT is 8080 unless given):
# nginx in front of fastcgi-mono-server4. Their process ids are in run/PORT/*.pid.
set -eu
cd "$(dirname "$0")"
port=${1:-8080}
site=$PWD/src
run=$PWD/run/$port
mkdir -p "$run"
dotnet build src -nologo -v q
[ -f src/App_Data/tutorial.db ] || sqlite3 src/App_Data/tutorial.db < src/App_Data/schema.sql
cat > "$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    client_max_body_size 100m;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 10000));
        }
    }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 10000)) > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$port/" && echo "Tutorial_Site: http://127.0.0.1:$port/" && exit 0
    sleep 1
done
echo "the site did not answer; see $run" >&2
exit 1
