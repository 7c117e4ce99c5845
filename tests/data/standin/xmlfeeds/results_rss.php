<?xml version="1.0" encoding="utf-8"?>
<rss version="2.0">
<channel>
<title>Australian results</title>
<link>https://batdata.betfair.com.au</link>
<description>Results</description>
<item>
<title>Flemington R1</title>
<link>https://batdata.betfair.com.au/results/1.300000031</link>
<description>Winner: Southern Cross (NZ)</description>
<marketID>1.300000031</marketID>
</item>
</channel>
</rss>
