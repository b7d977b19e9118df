#!/usr/bin/env bash
# Sets up, then serves the site at http://127.0.0.1:$PORT/ (default 8080): nginx in front of
# fastcgi-mono-server4 (on 127.0.0.1:$FASTCGI_PORT, default 9000). Both run on in the background.
set -e
cd "$(dirname "$0")"
./setup.sh

port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
site=$PWD/001_CarGallery/src
run=$PWD/.run
mkdir -p "$run"

for pidfile in "$run/nginx.pid" "$run/fastcgi.pid"; do
    [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
done
sleep 1

cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {
}
http {
    access_log off;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fastcgi_port;
        }
    }
}
CONF

MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi_port \
    > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -p "$run" -c "$run/nginx.conf"

for i in $(seq 1 120); do
    if curl -s -o /dev/null -f "http://127.0.0.1:$port/Default.aspx"; then
        echo "CarGallery is at http://127.0.0.1:$port/Default.aspx"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see $run/fastcgi.log" >&2
exit 1
