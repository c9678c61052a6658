#!/bin/sh
# Stand-in for the set-up of the Windows certificate store: puts self-signed certificates with the
# subjects that the clients look up into Mono's local machine "My" store, once.
set -e
dir=$(mktemp -d)
for name in IXWSSCClient WSSCServer; do
	if ! certmgr -list -c -m My | grep -q "CN=$name"; then
		openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$name" \
			-keyout "$dir/$name.key" -outform DER -out "$dir/$name.cer" 2>/dev/null
		certmgr -add -c -m My "$dir/$name.cer"
	fi
done
rm -rf "$dir"
