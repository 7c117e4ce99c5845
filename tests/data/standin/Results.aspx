<!DOCTYPE html>
<html>
<head><title>GBGB results</title></head>
<body>
<table class="rgMasterTable">
<thead><tr><th>Track</th><th>Grade</th><th>Date</th><th>Time</th><th>Distance</th><th>Result</th></tr></thead>
<tbody>
<tr class="rgRow"><td>Romford</td><td>A5</td><td>13/12/2026</td><td>14:20</td><td>400m</td><td><a href="RaceResult.aspx?raceId=700001">Result</a></td></tr>
<tr class="rgAltRow"><td>Romford</td><td>A3</td><td>13/12/2026</td><td>14:36</td><td>400m</td><td><a href="RaceResult.aspx?raceId=700002">Result</a></td></tr>
</tbody>
</table>
</body>
</html>
