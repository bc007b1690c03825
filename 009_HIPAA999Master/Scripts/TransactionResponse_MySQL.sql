CREATE TABLE TransactionResponse (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Ack_ID` int NULL,
    `OriginalTransactionID` varchar(3) NULL,
    `OriginalTransactionControlNo` varchar(9) NULL,
    `ImplConventionReference` varchar(35) NULL,
    `AckCode` varchar(1) NULL,
    `ErrorCode1` varchar(3) NULL,
    `ErrorCode2` varchar(3) NULL,
    `ErrorCode3` varchar(3) NULL,
    `ErrorCode4` varchar(3) NULL,
    `ErrorCode5` varchar(3) NULL
)
