#!/usr/bin/env bash
# Stand-in for the .NET Framework installer's registry entries.
# On Windows the installer writes HKLM\SOFTWARE\Microsoft\NET Framework Setup\NDP, which the
# installation fixer (001) reads. Mono keeps the LocalMachine hive as folders with a values.xml
# each, under $MONO_REGISTRY_PATH (default /etc/mono/registry) with lower-case key names.
# This writes the entries of the framework versions that Mono runs: v2.0.50727 and v4.0\Full.
set -e
ndp="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/microsoft/net framework setup/ndp"

write_key() { # folder, version, service pack
    mkdir -p "$1"
    cat > "$1/values.xml" <<XML
<values>
<value name="Install" type="int">1</value>
<value name="Version" type="string">$2</value>
<value name="SP" type="int">$3</value>
</values>
XML
}

write_key "$ndp/v2.0.50727" 2.0.50727.4927 2
write_key "$ndp/v4.0/full" 4.0.30319 0
