CREATE INDEX IX_EDI_EligRequestDetail_EligibilityId ON EDI_EligRequestDetail (EligibilityId);
CREATE INDEX IX_EDI_EligResponseMembers_EligibilityID ON EDI_EligResponseMembers (EligibilityID);
CREATE INDEX IX_EDI_EligResponseBenefits_MemberID ON EDI_EligResponseBenefits (MemberID);
CREATE INDEX IX_EDI_EligRequestValidation_EligibilityID ON EDI_EligRequestValidation (EligibilityID);
CREATE INDEX IX_EDI_CoveredMembers_MemberID ON EDI_CoveredMembers (MemberID);
CREATE INDEX IX_EDI_CoveredMembers_SubscriberID ON EDI_CoveredMembers (SubscriberID);
CREATE INDEX IX_EDI_CoveredBenefits_MemberID ON EDI_CoveredBenefits (MemberID);
CREATE INDEX IX_EDI_CoveredBenefits_PlanName ON EDI_CoveredBenefits (PlanName);
