#!/bin/bash
# 构建,按 start.sh 启动,用 curl 逐项检查各页面,最后停止
cd "$(dirname "$0")/.."
dotnet build Backend.slnx || exit 1
./start.sh > /dev/null 2>&1 &
trap 'kill $!' EXIT
B=http://127.0.0.1:8080
tmp=$(mktemp -d)
for i in $(seq 60); do curl -sf "$B/WEBAPI/search.aspx" > /dev/null && break; sleep 1; done
pass=0 fail=0
ok() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<<"$page"; }
post() { curl -s -c $tmp/jar -b $tmp/jar -D $tmp/head --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
    --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "$@" $B/WEB/demo.aspx; }
# 在 demo 中搜索 source 的 moon,再对第一行发出 detail 命令,返回 detail 页
detail() { page=$(curl -s -c $tmp/jar -b $tmp/jar $B/WEB/demo.aspx); page=$(post -d cboSource=$1 -d txtWord=moon -d btnSearch=1)
    post -d __EVENTTARGET=dgvMusic -d '__EVENTARGUMENT=detail$0' > /dev/null; curl -s -b $tmp/jar $B/WEB/detail.aspx; }

r=$(curl -s "$B/WEBAPI/search.aspx?source=netease&word=LIN%20yi&page=2&num=1")
grep -q '^\[{"Id":"1003","Name":"Summer Wind"[^]]*}\]$' <<<"$r"; ok "search: every word, page 2 of 1 song"
grep -q '"Artist":"System.Net.WebException"' < <(curl -s "$B/WEBAPI/search.aspx?source=none&word=a&page=1&num=5"); ok "search: bad source gives the exception"
q="name=Moonlight&artist=Chen%20Xi&album=Night%20Road"
r=$(curl -s "$B/WEBAPI/getdata.aspx?source=tencent&id=2001&picid=p2001&$q")
grep -q '"Url":"http://127.0.0.1:8081/audio?source=tencent&id=2001","PicUrl":"http://[^"]*/pic[^"]*","Lrc":"\[ti' <<<"$r"; ok "getdata"
grep -q '"Url":"","PicUrl":"http' < <(curl -s "$B/WEBAPI/getdata.aspx?source=netease&id=1002&picid=p1002&$q"); ok "getdata: not playable, no url"
grep -q '"Url":"http[^"]*","PicUrl".*"Source":"tencent"' < <(curl -s "$B/WEBAPI/research.aspx?$q&similar=0.75"); ok "research: the playable copy"
grep -q '"Name":"Moonlight","Artist":"Chen Xi","Album":null' < <(curl -s "$B/WEBAPI/research.aspx?$q&similar=1.01"); ok "research: similar above any score"
curl -s $B/WEBAPI/update.aspx | python3 -c 'import sys, base64, struct
d = base64.b64decode(sys.stdin.read()); sys.exit(b"Update.VersionInfo" not in d or struct.pack("<4i", 1, 0, 0, 0) not in d)'; ok "update: VersionInfo with DAL 1.0.0.0"

page=$(curl -s -c $tmp/jar -b $tmp/jar $B/WEB/demo.aspx)
grep -q 'value="netease"' <<<"$page" && grep -q 'value="tencent"' <<<"$page" && ! grep -q xiami <<<"$page"; ok "demo: enabled sources"
page=$(post -d cboSource=tencent -d txtWord=moon -d btnSearch=1)
grep -q '<td>2001</td><td>Moonlight</td>' <<<"$page"; ok "demo: search"
post -d __EVENTTARGET=dgvMusic -d '__EVENTARGUMENT=play$0' > /dev/null
grep -q 'Location: http://127.0.0.1:8081/audio?source=tencent&id=2001' $tmp/head; ok "demo: play"
post -d __EVENTTARGET=dgvMusic -d '__EVENTARGUMENT=detail$0' > /dev/null
grep -q 'Location: /WEB/detail.aspx' $tmp/head; ok "demo: detail"
r=$(detail tencent | tr -d "\r\n\t")
grep -q '<audio src="http[^"]*id=2001".*<option value="\[00:03.00\]la la">la la</option><option value="\[00:12.50\]moon on the water">.*\[00:20.00\]' <<<"$r"; ok "detail: audio and lyric lines in time order"
grep -q '<audio src="[^"]*source=tencent' < <(detail netease); ok "detail: not playable shows the other copy"
curl -s -D - -o /dev/null $B/WEB/detail.aspx | grep -q 'Location: /WEB/demo.aspx'; ok "detail: no song chosen goes back to demo"

rm -r $tmp
echo "$pass passed, $fail failed"
[ $fail = 0 ]
