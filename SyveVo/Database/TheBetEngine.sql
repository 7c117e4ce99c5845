-- TheBetEngine.mdb: the program's local database, as 040 and 042 read and write it. The build makes
-- bin/TheBetEngine.mdb (a SQLite file, opened through stubs/Data/OleDb) from this file when it is missing.
CREATE TABLE Version (
	DBVersion INT NOT NULL
);
-- GlobalModule.DBVersion
INSERT INTO Version (DBVersion) VALUES (6);

-- One row per bet: inserted by Utils.LogNewBet, updated by BettingSystem.UpdateLoggedBet and UpdateBetResult.
CREATE TABLE BetsPlaced (
	BetReference TEXT,
	MarketType TEXT,
	DemoMode BIT,
	StrategyID INT,
	StrategyName TEXT,
	BotDate TEXT,
	BetDateTime TEXT,
	BetDateTimeUTC TEXT,
	BetDateTimeUK TEXT,
	RaceDateTime TEXT,
	RaceDateTimeUTC TEXT,
	RaceDateTimeUK TEXT,
	Course TEXT,
	RaceDescription TEXT,
	SelectionID INTEGER,
	SelectionName TEXT,
	BetType TEXT,
	Odds DOUBLE,
	Stake DOUBLE,
	MarketID TEXT,
	Commission DOUBLE,
	Discount DOUBLE,
	[Result] TEXT,
	ProfitLoss DOUBLE,
	NetProfitLoss DOUBLE,
	MarketProfitLoss DOUBLE,
	NetMarketProfitLoss DOUBLE
);
