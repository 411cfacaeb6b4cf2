#!/usr/bin/env bash
# Starts PrireMex under Mono (under Xvfb when there is no display) with a local FTP server for tries:
# pyftpdlib on 127.0.0.1:2121, user "demo", password "demo", serving ./try-ftp, and the image-hosting stand-in.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build PrireMex/PrireMex.csproj -c Release -nologo -v q || exit 1
mkdir -p try-ftp
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d try-ftp -u demo -P demo >/dev/null 2>&1 & ftp_pid=$!
# The image-hosting stand-in, reached as the program's HTTP proxy (account demo/demo over try-ftp).
/usr/bin/python3 stubs/ImageHosting/hosting.py 18077 demo demo try-ftp >/dev/null 2>&1 & host_pid=$!
export http_proxy=http://127.0.0.1:18077
xvfb_pid=
if [ -z "${DISPLAY:-}" ]; then
  n=88; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  export DISPLAY=:$n
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 & xvfb_pid=$!
  sleep 2
fi
(cd PrireMex/bin/Release/net48 && mono PrireMex.exe)
kill "$ftp_pid" "$host_pid"; [ -n "$xvfb_pid" ] && kill "$xvfb_pid"
exit 0
