#!/bin/sh
# Stand-in certificate: makes a self-signed certificate for localhost for the server stand-in
# (stubs/Server) if it is missing, and makes the machine and Mono trust it.
set -e
cd "$(dirname "$0")"
if [ ! -f localhost.crt ] || [ ! -f localhost.key ]; then
	# Its own organisation name keeps it apart from another checkout's certificate for localhost.
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/O=stand-in $(date +%s%N)" \
		-addext "subjectAltName=DNS:localhost" -keyout localhost.key -out localhost.crt
fi
# One file per certificate, so checkouts side by side on one machine are all trusted.
cp localhost.crt /usr/local/share/ca-certificates/evvovel-stand-in-$(openssl x509 -noout -fingerprint -sha1 -in localhost.crt | tr -dc '0-9A-F').crt
update-ca-certificates
cert-sync /etc/ssl/certs/ca-certificates.crt
