#!/usr/bin/env bash
# Starts what the program needs when it is not already running: RabbitMQ (the queue host) and
# the SQL Server stand-in of stubs/SqlServer, both on 127.0.0.1.
set -e
cd "$(dirname "$0")/.."
if ! rabbitmqctl -q status >/dev/null 2>&1; then
  RABBITMQ_NODE_IP_ADDRESS=127.0.0.1 rabbitmq-server -detached
  for i in $(seq 1 60); do rabbitmqctl -q await_startup >/dev/null 2>&1 && break; sleep 1; done
  rabbitmqctl -q await_startup
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  dotnet build stubs/SqlServer -c Release -o stubs/SqlServer/bin/run -v q -nologo
  setsid nohup dotnet stubs/SqlServer/bin/run/SqlServer.dll >stubs/SqlServer/sqlserver.log 2>&1 </dev/null &
  for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 1; done
  (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null || { cat stubs/SqlServer/sqlserver.log; exit 1; }
fi
