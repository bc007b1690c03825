CREATE TABLE SendLogItems (
    SendLogID VARCHAR(200),
    ItemID VARCHAR(50),
    TransactionSet VARCHAR(50),
    Pass VARCHAR(10),
    Message VARCHAR(1000)
)
