-- Stand-in schema: the ErrorLog table of the IDRS database, on PostgreSQL in place of SQL Server,
-- with the columns that the event viewer reads.
CREATE TABLE IF NOT EXISTS ErrorLog (
    itcErrorID serial PRIMARY KEY,
    itcErrorSystemNum integer NOT NULL,
    itcErrorParams text NOT NULL DEFAULT '',
    itcErrorDate timestamp NOT NULL,
    itcSeverity integer NOT NULL,
    itcErrorModule varchar(64) NOT NULL,
    itcErrorMessageNum integer NOT NULL,
    itcErrorP1 varchar(255),
    itcErrorP2 varchar(255),
    itcErrorP3 varchar(255),
    itcErrorP4 varchar(255),
    itcDeviceUID varchar(64)
);
