#!/usr/bin/env bash
# 构建全部项目，启动 SQL Server 替身（元数据库脚本和测试用户数据库），在 Mono 下运行测试
set -eu
cd "$(dirname "$0")/.."
dotnet build GenCode.slnx -nologo -v q
dotnet build stubs/SqlServer -nologo -v q
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 002_DAL/db/GenCode.sql tests/data/Shop.sql > /tmp/gencode-standin.log 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT
for i in $(seq 1 50); do
    grep -q listening /tmp/gencode-standin.log && break
    kill -0 $standin 2>/dev/null || { cat /tmp/gencode-standin.log; exit 1; }
    sleep 0.2
done
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/GenCode.Tests/bin/Debug/net48/GenCode.Tests.dll | tee /tmp/gencode-tests.log
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/gencode-tests.log |
    awk '{ print "tests: " ($1 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
exit "$rc"
