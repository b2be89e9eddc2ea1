#!/bin/bash
# 启动音乐接口替身、fastcgi-mono-server4 与 nginx,全在 127.0.0.1;停止本脚本即全部停止
cd "$(dirname "$0")"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
python3 stubs/musicapi.py 8081 2>/dev/null &
fastcgi-mono-server4 /applications=/:"$PWD/002_WEBAPI/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf -g 'daemon off;' &
echo "http://127.0.0.1:8080/WEB/demo.aspx"
echo "http://127.0.0.1:8080/WEBAPI/search.aspx?source=netease&word=lin&page=1&num=10"
wait
