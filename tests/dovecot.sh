#!/bin/bash
# Starts or stops a throwaway Dovecot IMAP server for the Gmail migration tests (Debian: dovecot-imapd).
#   dovecot.sh start DIR PORT USER PASSWORD   plain IMAP on 127.0.0.1:PORT, one passwd-file user, mail under DIR
#   dovecot.sh stop DIR
# Everything (config, sockets, logs, mail) lives in DIR; no system service is touched. Works as root (mail
# then belongs to "nobody") or as an ordinary user (everything runs as that user).
set -e
cmd=$1 dir=$2
if [ "$cmd" = stop ]; then
	dovecot -c "$dir/dovecot.conf" stop 2>/dev/null || true
	exit 0
fi
port=$3 user=$4 pass=$5
mkdir -p "$dir/mail"
chmod 755 "$dir"
if [ "$(id -u)" = 0 ]; then
	internal=dovecot login=dovenull uid=$(id -u nobody) gid=$(id -g nobody)
	chown "$uid:$gid" "$dir/mail"
else
	internal=$(id -un) login=$(id -un) uid=$(id -u) gid=$(id -g)
fi
echo "$user:{PLAIN}$pass:$uid:$gid::$dir/mail/$user::" > "$dir/users"
cat > "$dir/dovecot.conf" <<EOF
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
default_internal_user = $internal
default_login_user = $login
first_valid_uid = 1
passdb {
  driver = passwd-file
  args = username_format=%u $dir/users
}
userdb {
  driver = passwd-file
  args = username_format=%u $dir/users
}
mail_location = maildir:~/Maildir
namespace inbox {
  inbox = yes
  separator = /
}
service imap-login {
  inet_listener imap {
    address = 127.0.0.1
    port = $port
  }
  inet_listener imaps {
    port = 0
  }
}
EOF
dovecot -c "$dir/dovecot.conf" </dev/null >/dev/null 2>&1 || { cat "$dir/dovecot.log" >&2; exit 1; }
for i in $(seq 50); do
	(exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
	sleep 0.1
done
cat "$dir/dovecot.log" >&2
exit 1
