#!/usr/bin/env bash
# Starts the admin program on this machine with the stand-ins (README): builds everything, lays
# out run/ with the program, the SQL Server stand-in and its sample database, Server.exe.xml and
# the label print stand-in, registers and starts the POS server stand-in as the service of that
# port and opens the settings window for that service (port 18080, DeviceType 0; 18081 is
# DeviceType 1).
set -e
cd "$(dirname "$0")"
port=${1:-18080}
dotnet build ServerAdmin.slnx -v q -nologo
rm -rf run && mkdir -p run/Log run/posserver "run/MicrPOS_$port/LabelPrint"
cp -r ServerAdmin/bin/Debug/net48/. run/
cp stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.dll run/
cp stubs/SqlServer/sample.sql run/POSDB.sql
cp stubs/Server.exe.xml run/
cp -r stubs/PosServer/bin/Debug/net48/. run/posserver/
cp stubs/LabelPrint/bin/Debug/net48/issLabelPrintPOS.exe "run/MicrPOS_$port/LabelPrint/"
python3 - run/ServerAdmin.exe.config stubs/SqlServer/StandIn.config <<'PY'
import sys
config, fragment = sys.argv[1], open(sys.argv[2], encoding='utf-8').read()
text = open(config, encoding='utf-8').read().replace('</configuration>', fragment + '</configuration>')
open(config, 'w', encoding='utf-8').write(text)
PY
export MONO_IOMAP=all
# The POS server stand-in as the service MicrPOS_<port>, registered and started as installService
# does (the service control manager's stand-in reads services from Mono's registry): register,
# add svc=<name> to its ImagePath, run it as that service.
service="MicrPOS_$port"
mono run/posserver/PosServerStandIn.exe "name=$service" "displayname=$service" "desc=$service" "port=$port"
csharp -e "var key = @\"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\\$service\";
  Microsoft.Win32.Registry.SetValue(key, \"ImagePath\", Microsoft.Win32.Registry.GetValue(key, \"ImagePath\", \"\") + \" svc=$service\");"
mono run/posserver/PosServerStandIn.exe "svc=$service" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
cd run
mono ServerAdmin.exe "$port"
