#!/usr/bin/env bash
# Builds and starts the site with its stand-ins: MariaDB, the SQL Server stand-in, the BAS
# stand-in, fastcgi-mono-server4 and nginx on 127.0.0.1:8080. Run files and logs go to run/.
set -e
cd "$(dirname "$0")"
root=$PWD
mkdir -p run

# stop what an earlier start left running
for pidfile in run/*.pid; do
    [ -f "$pidfile" ] || continue
    pid=$(cat "$pidfile"); rm -f "$pidfile"
    kill "$pid" 2>/dev/null || continue
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
done

wait_port() {
    for _ in $(seq 1 300); do
        (echo >"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.2
    done
    echo "port $1 did not open" >&2; return 1
}

mkdir -p src/bin
mcs -nologo -target:library -r:System.Web.dll -out:src/bin/eWorld.UI.dll stubs/WebControls/CalendarPopup.cs
mcs -nologo -target:library -r:System.Web.dll -out:src/bin/FreeTextBox.dll stubs/WebControls/FreeTextBox.cs
dotnet build stubs/SqlServer -c Release -o run/sqlserver -nologo -v q >run/sqlserver-build.log

if [ ! -d run/mysql ]; then
    mariadb-install-db --no-defaults --datadir="$root/run/mysql" --user=root --lower-case-table-names=1 \
        --auth-root-authentication-method=normal >run/mysql-install.log 2>&1
fi
mariadbd --no-defaults --datadir="$root/run/mysql" --socket="$root/run/mysql.sock" --port=3307 \
    --bind-address=127.0.0.1 --lower-case-table-names=1 --user=root --pid-file="$root/run/mariadb.pid" \
    --sql-mode=STRICT_TRANS_TABLES,NO_BACKSLASH_ESCAPES --log-error="$root/run/mariadb.log" >run/mariadb-out.log 2>&1 &
wait_port 3307

nohup dotnet run/sqlserver/SqlServer.dll src/App_Data/bas.sql >run/sqlserver.log 2>&1 &
echo $! >run/sqlserver.pid
nohup python3 stubs/bas.py run/bas.log >run/bas-out.log 2>&1 &
echo $! >run/bas.pid
wait_port 1433

nohup fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 >run/fastcgi.log 2>&1 &
echo $! >run/fastcgi.pid
wait_port 9000
nohup nginx -p "$root/" -c nginx.conf >run/nginx-out.log 2>&1 &
wait_port 8080

for _ in $(seq 1 120); do
    [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/login.aspx)" = 200 ] && break
    sleep 1
done
# draw one captcha first: Mono's fastcgi server can crash when its first System.Drawing calls run at once
curl -s -o /dev/null http://127.0.0.1:8080/CheckCode.aspx
echo "operators:   http://127.0.0.1:8080/login.aspx"
echo "subscribers: http://127.0.0.1:8080/Default.aspx"
