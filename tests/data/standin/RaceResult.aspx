<!DOCTYPE html>
<html>
<head><title>GBGB race result</title></head>
<body>
<div class="resultsBlock">
<ul class="contents line1"><li class="first essential fin">1</li><li class="essential greyhound">Dark Arrow</li><li class="trap">2</li></ul>
<ul class="contents line1"><li class="first essential fin">2</li><li class="essential greyhound">Swift Blaze</li><li class="trap">1</li></ul>
<ul class="contents line1"><li class="first essential fin">3</li><li class="essential greyhound">Rapid Rocket</li><li class="trap">3</li></ul>
<ul class="contents line1"><li class="first essential fin">4</li><li class="essential greyhound">Lucky Lad</li><li class="trap">4</li></ul>
<ul class="contents line1"><li class="first essential fin">5</li><li class="essential greyhound">Misty Moon</li><li class="trap">5</li></ul>
<ul class="contents line1"><li class="first essential fin">6</li><li class="essential greyhound">Bold Buster</li><li class="trap">6</li></ul>
</div>
</body>
</html>
