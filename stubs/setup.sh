#!/bin/bash
# Sets up and starts the local replacement server (stubs/server), as root:
#   stubs/setup.sh        makes a test CA and one server certificate for every host below, trusts the CA
#                         (update-ca-certificates; Mono's store follows through cert-sync), maps the hosts
#                         to 127.0.0.1 in /etc/hosts, builds the server and starts it in the background
#   stubs/setup.sh stop   stops it again
# Keys, certificates, the pid file and the server's output live in $ZENNELIN_STUBS (/var/lib/zennelin-stubs).
set -e
cd "$(dirname "$0")"
STUBS=$PWD
STATE=${ZENNELIN_STUBS:-/var/lib/zennelin-stubs}
PID=$STATE/server.pid

# Every host the program calls: the vendor service, its update host and OAuth relay, the sign-in pages,
# the CRM and operator APIs and feeds, and the test names for hosts that come from settings (*.crm.example:
# DynamicsOrganizationUri, ZendeskServiceUri, SalesforceUri, CrmLimeApi, spesialCrmWeburl).
VERTER="licence.example service.example lookup.example www.vendor.example relay.vendor.example sc.vendor.example
smartcall.example api.hubapi.com app.hubspot.com login.salesforce.com login.microsoftonline.com online.superoffice.com
live.ncapi.no api.1881bedrift.no bnapi.unifon.no bedriftsnett-api.phonero.net realtime.ably.io telenormobil.no
dynamics.crm.example zendesk.crm.example salesforce.crm.example lime.crm.example teamdata.crm.example"
VERTER=$(echo $VERTER)

stopp() {
    local pid
    pid=$(cat "$PID" 2>/dev/null) || true
    if [ -n "$pid" ] && kill "$pid" 2>/dev/null; then
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    fi
    rm -f "$PID"
}

if [ "$1" = stop ]; then stopp; exit 0; fi

mkdir -p "$STATE"
cd "$STATE"
if [ ! -f ca.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj "/CN=ZenneLin test CA" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
    rm -f verter
fi
if [ "$(cat verter 2>/dev/null)" != "$VERTER" ]; then
    printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' \
        "$(printf 'DNS:%s,' $VERTER | sed 's/,$//')" > server.ext
    openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/CN=ZenneLin stubs" 2>/dev/null
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 3650 -extfile server.ext -out server.crt 2>/dev/null
    # Mono reads PKCS#12 only with the older algorithms
    openssl pkcs12 -export -in server.crt -inkey server.key -out server.pfx -passout pass:zennelin \
        -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
    echo "$VERTER" > verter
fi
if ! cmp -s ca.crt /usr/local/share/ca-certificates/zennelin-test-ca.crt; then
    cp ca.crt /usr/local/share/ca-certificates/zennelin-test-ca.crt
    update-ca-certificates >/dev/null 2>&1
    # Mono's store: the hook of ca-certificates-mono runs cert-sync, but a CA made anew under the same name
    # is only removed there by that first pass
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

# /etc/hosts may be a mount point, so it is written in place
hosts=$(sed '/^# BEGIN ZenneLin stubs/,/^# END ZenneLin stubs/d' /etc/hosts)
printf '%s\n# BEGIN ZenneLin stubs\n127.0.0.1 %s\n# END ZenneLin stubs\n' "$hosts" "$VERTER" > /etc/hosts

dotnet build "$STUBS/server/ZenneLin.Server.csproj" -c Release -nologo -v q
# the installers the update host serves: a managed stand-in, so that Mono can start it after the download
installer=$STUBS/data/www.vendor.example/filer/smartcall
mcs -nologo -out:"$installer/SetupZenneLin.exe" "$STUBS/installer/SetupZenneLin.cs" >/dev/null
cp "$installer/SetupZenneLin.exe" "$installer/SetupZenneLin-for-SuperOffice.exe"
stopp
setsid mono "$STUBS/server/bin/Release/net48/ZenneLin.Server.exe" "$STUBS/data" "$STATE/server.pfx" > "$STATE/server.log" 2>&1 < /dev/null &
pid=$!
echo $pid > "$PID"
for _ in $(seq 120); do
    grep -q "ZenneLin.Server svarer" "$STATE/server.log" && exit 0
    kill -0 $pid 2>/dev/null || break
    sleep 0.5
done
echo "The local replacement server did not start; its output ($STATE/server.log):" >&2
cat "$STATE/server.log" >&2
stopp
exit 1
