#!/usr/bin/env bash
# Stand-in for the program's update server: serves the update XML that the RIO Config Tool's
# update check (AutoUpdater) reads from http://updates.example/software/UpdateRIOConfigTool.xml.
# The host name is pointed at this machine by a hosts entry; the XML names the version given
# (default 9.9.9.9). Usage: bash stubs/update-server/serve.sh [version] [port]   (needs root)
set -e
version="${1:-9.9.9.9}"
port="${2:-80}"
grep -q "updates.example" /etc/hosts || echo "127.0.0.1 updates.example" >> /etc/hosts
root="$(mktemp -d)"
mkdir -p "$root/software"
cat > "$root/software/UpdateRIOConfigTool.xml" <<XML
<?xml version="1.0" encoding="UTF-8"?>
<item>
  <version>$version</version>
  <url>http://updates.example/software/RIOConfigTool.zip</url>
  <mandatory>false</mandatory>
</item>
XML
cd "$root"
exec python3 -m http.server "$port" --bind 127.0.0.1
