#!/usr/bin/env bash
# Builds everything, fills the catalog folder and the stand-in update server's folder with sample
# catalogs (once), starts the stand-in server and then the program; arguments go to the program.
set -e
cd "$(dirname "$0")"
dotnet build PartsFinder.sln -v q -nologo > /dev/null
MAKE="mono examples/MakeCatalog/bin/Debug/net48/MakeCatalog.exe"
CATALOGS="/usr/share/Agilent IPB Files"
SERVER="${PARTSFINDER_SERVER_FOLDER:-$HOME/.local/share/partsfinder-server}"
if [ ! -d "$CATALOGS" ]; then
  mkdir -p "$CATALOGS"
  $MAKE "$CATALOGS/lcpump.ipb2" "LC Pump" A.1.6.1 "Liquid Chromatography" "LC Detector" > /dev/null
  $MAKE "$CATALOGS/gcoven.ipb2" "GC Oven" A.1.6.1 "Gas Chromatography" > /dev/null
fi
if [ ! -d "$SERVER" ]; then
  mkdir -p "$SERVER"
  $MAKE "$SERVER/lcpump.ipb2" "LC Pump" A.1.6.2 "Liquid Chromatography" "LC Detector" > /dev/null
  $MAKE "$SERVER/gcoven.ipb2" "GC Oven" A.1.6.1 "Gas Chromatography" > /dev/null
  $MAKE "$SERVER/lcdetector.ipb2" "LC Detector" A.1.6.1 "Liquid Chromatography" "LC Pump" > /dev/null
fi
if ! curl -s -o /dev/null http://127.0.0.1:8765/versions.xml; then
  mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe "$SERVER" > /tmp/partsfinder-server.log 2>&1 &
  sleep 1
fi
export MONO_IOMAP=all
RUN="mono PartsFinder/bin/Debug/net48/PartsFinder.exe"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" $RUN "$@"
fi
exec $RUN "$@"
