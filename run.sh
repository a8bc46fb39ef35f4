#!/usr/bin/env bash
# Starts the forum: builds it, creates the database from web/Pellenex.sql if it is missing,
# then serves the web root through fastcgi-mono-server4 behind nginx on 127.0.0.1 until Ctrl-C.
# The stand-ins of stubs/ record what they receive in the run folder.
# PELLENEX_WEB (an already built copy of web/, not rebuilt), PELLENEX_PORT and PELLENEX_RUN override the defaults.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
web=${PELLENEX_WEB:-$here/web}
port=${PELLENEX_PORT:-8080}
run=${PELLENEX_RUN:-$here/.run}
[ -n "${PELLENEX_WEB:-}" ] || dotnet build "$here/Pellenex.sln" -nologo -v q
mkdir -p "$web/App_Data" "$run"
[ -f "$web/App_Data/Pellenex.db" ] || sqlite3 "$web/App_Data/Pellenex.db" < "$web/Pellenex.sql"
# the outside services' settings point at their stand-ins in stubs/, served by the same host
cat > "$web/App_Data/Services.config" <<XML
<appSettings>
  <add key="Pellenex.BLL.DXBBSAD.Service" value="http://127.0.0.1:$port/service/Service.asmx" />
  <add key="Pellenex.Admin.PellenexServices.Service" value="http://127.0.0.1:$port/service/Service.asmx" />
</appSettings>
XML
export PELLENEX_RUN=$run
sed -e "s#@PORT@#$port#; s#@FCGI@#$((port+1))#; s#@WEB@#$web#; s#@RUN@#$run#" "$here/host/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$web",/service:"$here/stubs/Service" /socket=tcp:127.0.0.1:$((port+1)) > "$run/mono.log" 2>&1 &
mono_pid=$!
# nginx's workers run as the user who starts this, so they can read a checkout closed to others
user=""; [ "$(id -u)" != 0 ] || user="user $(id -un) $(id -gn);"
nginx -c "$run/nginx.conf" -p "$run" -g "daemon off; $user" &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null; wait' INT TERM
echo "Pellenex: http://127.0.0.1:$port/Index.aspx"
wait
