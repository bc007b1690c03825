CREATE TABLE EDI_CoveredPlans (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PlanName] varchar(255) NULL,
    [PlanID] varchar(80) NULL,
    [GroupID] varchar(80) NULL,
    [BaseDeductBeginDate] date NULL
);
