#!/bin/sh
# The jobs, run as a user runs them: the built restarter with the stand-in from stubs/ beside it.
d=$(mktemp -d)/GarveVex.COM2HIDRestarter
mkdir "$d" && cp -P bin/Debug/net10.0/GarveVex.COM2HIDRestarter* stubs/* "$d" || exit 1
pass=0 fail=0
running() { while read -r p a; do kill -0 "$p" 2>/dev/null && printf '%s;' "$a"; done < "$d/GarveVex.COM2HID.log"; }
run() { "$d/GarveVex.COM2HIDRestarter.exe" "$@"; sleep 1; }
check() {
  if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: '$2', want '$3'"; fi
}

run a b
check start "$(running)" "a b;"
("$d/GarveVex.COM2HID.exe" x &)
sleep 1
check restart "$(running)$(run c d)$(running)" "a b;x;c d;"
rm "$d/GarveVex.COM2HID" "$d/GarveVex.COM2HID.exe"
check failure "$(run e | grep -c "'$d/GarveVex.COM2HID.exe'")$(running)" 1

kill $(cut -d' ' -f1 "$d/GarveVex.COM2HID.log") 2>/dev/null
echo "$pass passed, $fail failed"
[ $fail = 0 ]
