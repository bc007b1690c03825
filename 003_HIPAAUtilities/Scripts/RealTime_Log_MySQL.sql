CREATE TABLE RealTime_Log (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PayloadID` varchar(100) NULL,
    `LogText` text NULL,
    `WrittenAt` varchar(100) NULL,
    `WrittenOn` datetime(3) NULL
)
