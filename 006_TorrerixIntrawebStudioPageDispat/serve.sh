#!/bin/sh
# Serves a site folder (stub and content files, web.config, bin/ with the dispatcher and the page-runtime dlls)
# on http://127.0.0.1:PORT until it gets SIGTERM or SIGINT.
# fastcgi-mono-server4 (Debian mono-fastcgi-server4) runs the ASP.NET application; nginx takes the HTTP
# requests and hands every one of them to it.
# Usage: sh serve.sh SITE_DIR PORT
set -e
SITE=$(cd "$1" && pwd)
PORT=$2
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
daemon off;
master_process off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO \$uri;
      fastcgi_param PATH_TRANSLATED \$document_root\$uri;
      fastcgi_pass unix:$RUN/fcgi.sock;
    }
  }
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$RUN/fcgi.sock" &
FCGI=$!
nginx -e "$RUN/error.log" -p "$RUN" -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $NGINX $FCGI 2>/dev/null; wait; rm -rf "$RUN"; exit 0' INT TERM
wait
