CREATE TABLE RealTime_Log (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PayloadID] varchar(100) NULL,
    [LogText] varchar(max) NULL,
    [WrittenAt] varchar(100) NULL,
    [WrittenOn] datetime NULL
)
