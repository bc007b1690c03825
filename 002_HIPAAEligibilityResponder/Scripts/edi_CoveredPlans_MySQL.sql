CREATE TABLE EDI_CoveredPlans (
    `ID` int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `PlanName` varchar(255) NULL,
    `PlanID` varchar(80) NULL,
    `GroupID` varchar(80) NULL,
    `BaseDeductBeginDate` date NULL
);
