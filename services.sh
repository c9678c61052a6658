#!/bin/sh
# services.sh start|stop: the web services on http://localhost/ (port 80), fastcgi-mono-server4 behind
# nginx: 002_WSSCService at /WSSCService and the stand-in stubs/WSSService at /WSSService.
# Their pid, log and temp files are kept in .run/.
cd "$(dirname "$0")"
run=$PWD/.run
case "$1" in
start)
	mkdir -p "$run/temp"
	fastcgi-mono-server4 --applications="/WSSCService:$PWD/002_WSSCService,/WSSService:$PWD/stubs/WSSService" \
		--socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
	echo $! > "$run/fastcgi.pid"
	nginx -p "$run/" -e error.log -c "$PWD/nginx.conf" || exit 1
	for i in $(seq 60); do
		curl -sf -o /dev/null http://localhost/WSSService/SecureService.asmx && exit 0
		sleep 1
	done
	echo "the services did not start: see $run/" >&2
	exit 1
	;;
stop)
	nginx -p "$run/" -e error.log -c "$PWD/nginx.conf" -s quit
	kill "$(cat "$run/fastcgi.pid")"
	;;
*)
	echo "usage: $0 start|stop" >&2
	exit 2
	;;
esac
