/*
 * Gives each covered-member search outcome a fixed integer code. Success is 0, and the other
 * members use codes from 4 to 95 that are not consecutive. Some names share a value, so converting
 * a number back to this enum returns only one of those names.
 */
using System;

namespace HIPAAEligibility.Classes
{
 [Flags]
 public enum CoveredMembersSearchResults  {
  /// <summary>
  /// Zero is the only outcome that means no error; every other member has a nonzero code.
  /// </summary>
  Success=0,
  AuthorizedQuantitiyexceeded=4,
  RequiredApplicationDataMissing=15,
  InputErrors=33,
  OutofNetwork=35,
  Testingnotincluded=36,
  ForwardedtoexternalReviewOrganization=37,
  AuthorizationOrAccessRestriction=41,
  UnabletoRespondatCurrentTime=42,
  InvalidOrMissongProviderIdentification=43,
  InvalidorMissingProviderName=44,
  InvalidOrMissingProviderSpecialty=45,
  InvalidOrMissingProviderPhoneNumber=46,
  InvalidOrMissingProviderState=47,
  InvalidOrMissingReferringProviderIdentificationNumber=48,
  ProviderisnotPrimaryCarePhysician=49,
  ProviderIneligibleforInquiries=50,
  ProviderisnotonFile=51,
  ServiceDatesNotWithinProviderPlanEnrollment=52,
  InquiredBenefitInconsistentwithProviderType=53,
  InappropriateProductOrServiceIDQualifier=54,
  InappropriateProductOrServiceID=55,
  InappropriateDate=56,
  InvalidOrMissingDatesofService=57,
  InvalidOrMissingDateofBirth=58,
  DateofBirthFollowsDatesofService=60,
  DateofDeathPrecedesDatesofService=61,
  DateofServiceNotWithinAllowableInquiryPeriod=62,
  DateofServiceinFuture=63,
  InvalidOrMissingPatientID=64,
  InvalidOrMissingPatientName=65,
  /// <summary>
  /// The patient name, last name and first name members all equal 65, so a switch cannot give them
  /// separate case labels.
  /// </summary>
  InvalidOrMissingPatientLastName=65,
  InvalidOrMissingPatientFirstName=65,
  InvalidOrMissingPatientGenderCode=66,
  PatientnotFound=67,
  DuplicatePatientIDNumber=68,
  InconsistentwithPatientsAge=69,
  InconsistentwithPatientsGender=70,
  PatientBirthDatedoesnotMatchDatabase=71,
  InvalidOrMissingSubscriberOrInsuredID=72,
  InvalidOrMissingSubscriberOrInsuredName=73,
  /// <summary>
  /// The subscriber name, last name and first name members all equal 73, so they cannot be told
  /// apart once the value is stored.
  /// </summary>
  InvalidOrMissingSubscriberLastName=73,
  InvalidOrMissingSubscriberFirstName=73,
  InvalidOrMissingSubscriberOrInsuredGenderCode=74,
  SubscriberOrInsurednotFound=75,
  SubscriberFoundOrPatientnotFound= 77,
  SubscriberOrInsurednotinGroupOrPlanidentified=78,
  InvalidParticipantIdentification=79,
  PatientnotEligible=95
 };
}
