-- The Proform tables plug-in 030 reads from the local Proform database (PRODB), as its SELECTs name them.
-- Through stubs/Data/SqlClient the database is the SQLite file PRODB.db beside the program.
CREATE TABLE SavedSystems (
	SS_Name TEXT NOT NULL
);

CREATE TABLE SystemQualifiers (
	RH_DateTime DATETIME NOT NULL,
	C_Name TEXT,
	H_Name TEXT,
	SS_Name TEXT
);
