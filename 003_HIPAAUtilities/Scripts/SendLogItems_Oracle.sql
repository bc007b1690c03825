CREATE TABLE SendLogItems (
    SendLogID VARCHAR2(200) NULL,
    ItemID VARCHAR2(50) NULL,
    TransactionSet VARCHAR2(50) NULL,
    Pass VARCHAR2(10) NULL,
    Message VARCHAR2(1000) NULL
)
