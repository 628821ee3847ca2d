#!/usr/bin/env bash
# Stand-in for the receipt system that sends CLAIM messages (a host that cannot be had here).
# Sends one file as it does: the text in Shift_JIS, then EOT (0x04), and waits for ACK (0x06) or NAK (0x15).
# Usage: bash stubs/send_claim.sh FILE [HOST] [PORT]   (defaults 127.0.0.1 9999)
set -eu
file=$1; host=${2:-127.0.0.1}; port=${3:-9999}
exec 3<>"/dev/tcp/$host/$port"
{ iconv -f UTF-8 -t SHIFT_JIS "$file"; printf '\004'; } >&3
answer=$(head -c 1 <&3 | od -An -tx1 | tr -d ' \n')
exec 3>&-
case "$answer" in
  06) echo ACK ;;
  15) echo NAK; exit 1 ;;
  *) echo "no answer ($answer)"; exit 2 ;;
esac
