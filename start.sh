#!/usr/bin/env bash
# 构建，启动 SQL Server 替身（元数据库脚本 002_DAL/db/GenCode.sql 加上给出的用户数据库脚本），
# 再在 Mono 下启动 GenCode（或运行 -- 之后的命令）；结束时停止替身。
#   bash start.sh [用户数据库.sql ...] [-- 命令 ...]
set -eu
cd "$(dirname "$0")"
scripts=()
while [ $# -gt 0 ] && [ "$1" != "--" ]; do scripts+=("$(realpath "$1")"); shift; done
[ "${1:-}" = "--" ] && shift
dotnet build GenCode.slnx -nologo -v q
dotnet build stubs/SqlServer -nologo -v q
log=$(mktemp)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 002_DAL/db/GenCode.sql "${scripts[@]}" > "$log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null || true; rm -f "$log"' EXIT
until grep -q listening "$log"; do
    kill -0 $standin 2>/dev/null || { cat "$log"; exit 1; }
    sleep 0.2
done
if [ $# -gt 0 ]; then "$@"; else mono 005_GenCode/bin/Debug/net48/GenCode.exe; fi
