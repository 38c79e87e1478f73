#!/usr/bin/env bash
# Sets up this Linux machine to run and test FUSSoap against the FURS stand-in (stubs/furs):
# Debian packages, hosts lines, test certificates in Mono's stores, the Windows Run key, and the
# stand-in itself on 127.0.0.1:9002 (certificates and log in ~/.fussoap-stubs). Safe to run more than once.
set -euo pipefail
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
certs="$HOME/.fussoap-stubs"
TAXNUMBER=12345678
P12PASS=fussoap

# Nothing may ever go to the real hosts: point them at this machine before anything runs.
for host in blagajne-test.fu.gov.si www.vendor.example; do
  grep -q "^127.0.0.1 $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done

missing=""
for p in mono-complete xvfb xauth openssl xvkbd; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

# Certificates: the server's for blagajne-test.fu.gov.si, and a test taxpayer's (tax number in OU).
mkdir -p "$certs"
if [ ! -f "$certs/server.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$certs/server.key" -out "$certs/server.crt" \
    -subj "/CN=blagajne-test.fu.gov.si" -addext "subjectAltName=DNS:blagajne-test.fu.gov.si" 2>/dev/null
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$certs/taxpayer.key" -out "$certs/taxpayer.crt" \
    -subj "/C=SI/O=Testni zavezanec d.o.o./OU=DavPotRacTEST/OU=$TAXNUMBER/serialNumber=1/CN=FUSSoap Test" 2>/dev/null
  openssl pkcs12 -export -in "$certs/taxpayer.crt" -inkey "$certs/taxpayer.key" -out "$certs/taxpayer.p12" \
    -passout "pass:$P12PASS" -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
fi
cert-sync --quiet --user "$certs/server.crt"
certmgr -list -c My | grep "FUSSoap Test" >/dev/null || certmgr -add -c -p "$P12PASS" My "$certs/taxpayer.p12" >/dev/null

# Windows always has the Run key; PU_CONFIG's "Zaženi modul ob zagonu računalnika" writes there.
csharp -e 'Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();'

# The FURS stand-in.
if ! (exec 3<>/dev/tcp/127.0.0.1/9002) 2>/dev/null; then
  dotnet build -v q -nologo "$here/furs/furs.csproj" >/dev/null
  nohup dotnet "$here/furs/bin/Debug/net10.0/furs.dll" "$certs/server.crt" "$certs/server.key" > "$certs/furs.log" 2>&1 &
  for _ in $(seq 1 60); do
    (exec 3<>/dev/tcp/127.0.0.1/9002) 2>/dev/null && break
    sleep 1
  done
fi
curl -sf --cacert "$certs/server.crt" -d '<x/>' https://blagajne-test.fu.gov.si:9002/v1/cash_registers >/dev/null
echo "FURS stand-in up on 127.0.0.1:9002; test certificate 'FUSSoap Test', tax number $TAXNUMBER"
