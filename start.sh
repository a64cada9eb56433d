#!/usr/bin/env bash
# Serves both sites on loopback until stopped, each by fastcgi-mono-server4 behind nginx:
# CoolGridTestSample on http://127.0.0.1:8001/, GarreTix.CoolControls.Website on http://127.0.0.1:8002/.
set -e
root=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 143' INT TERM
servers=
for site in 1:CoolGridTestSample 2:GarreTix.CoolControls.Website
do
    n=${site%%:*}
    folder=$root/${site#*:}
    fastcgi-mono-server4 /applications=/:$folder /socket=tcp:127.0.0.1:900$n &
    servers+="server { listen 127.0.0.1:800$n; root $folder; location / { include /etc/nginx/fastcgi_params;
        fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass 127.0.0.1:900$n; } }
"
done
echo "pid nginx.pid; error_log stderr; events {} http { access_log off; $servers}" > "$run/nginx.conf"
nginx -p "$run" -c nginx.conf -g 'daemon off;' &
wait
