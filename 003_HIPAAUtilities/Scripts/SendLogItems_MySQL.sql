CREATE TABLE SendLogItems (
    `SendLogID` varchar(200) NULL,
    `ItemID` varchar(50) NULL,
    `TransactionSet` varchar(50) NULL,
    `Pass` varchar(10) NULL,
    `Message` varchar(1000) NULL
)
