#!/usr/bin/env bash
# 构建全部项目，用测试用户数据库启动 SQL Server 替身，在 Mono 下（Xvfb 中）运行测试
set -eu
cd "$(dirname "$0")/.."
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
bash start.sh tests/data/Shop.sql -- xvfb-run -a mono "$runner" tests/GenCode.Tests/bin/Debug/net48/GenCode.Tests.dll | tee /tmp/gencode-tests.log
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/gencode-tests.log |
    awk '{ print "tests: " ($1 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
exit "$rc"
