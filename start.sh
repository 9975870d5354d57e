#!/usr/bin/env bash
# Builds the portal, creates the databases that are missing from db/*.sql, and serves the site
# through fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (8080). Ctrl-C stops both.
# SITE=folder serves a fresh copy of web/ from that folder, on fresh databases (the tests use it).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
site=${SITE:-$root/web}
dotnet build "$root/PelroRa.csproj" -nologo -v q
if [ "$site" != "$root/web" ]; then
	mkdir -p "$site"
	cp -r "$root/web/." "$site"
	rm -f "$site"/App_Data/*.db
fi
mkdir -p "$site/App_Data"
for sql in "$root"/db/*.sql; do
	db="$site/App_Data/$(basename "$sql" .sql).db"
	[ -f "$db" ] || sqlite3 "$db" < "$sql"
done
run=$(mktemp -d)
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
	access_log off;
	client_body_temp_path $run;
	fastcgi_temp_path $run;
	client_max_body_size 20m;
	server {
		listen 127.0.0.1:$port;
		location / {
			root $site;
			fastcgi_index Default.aspx;
			fastcgi_pass 127.0.0.1:$((port + 1));
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
EOF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" -p "$run" &
echo "Serving $site on http://127.0.0.1:$port/"
wait
