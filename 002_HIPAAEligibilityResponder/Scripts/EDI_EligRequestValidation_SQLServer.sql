CREATE TABLE EDI_EligRequestValidation (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EligibilityID] int NULL,
    [MemberID] varchar(80) NULL,
    [Valid] varchar(80) NULL,
    [RejectReason] varchar(80) NULL,
    [FollowUpCode] varchar(3) NULL,
    [LoopID] varchar(80) NULL,
    [RejectServiceType] varchar(3) NULL
);
