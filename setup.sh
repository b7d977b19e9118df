#!/usr/bin/env bash
# Installs what the project needs (Mono, fastcgi-mono-server4, nginx, MariaDB), starts MariaDB,
# loads both databases, builds the solution and makes the site's folders.
set -e
cd "$(dirname "$0")"

missing=""
for package in mono-complete mono-fastcgi-server4 nginx mariadb-server; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql < 001_CarGallery/database.sql
mysql < 002_BelneLinjs/database.sql

dotnet build CarGallery.sln

for folder in tmp photos thumbs slides; do
    mkdir -p "001_CarGallery/src/$folder/archived"
done
