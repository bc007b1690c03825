// Stand-in for the licence status flags of the commercial licence library QlmLicenseLib.
using System;

namespace QlmLicenseLib
{
    [Flags]
    public enum EQlmLicenseStatus
    {
        QlmLicenseStatus_Valid = 2,
        QlmLicenseStatus_Evaluation = 4,
        QlmLicenseStatus_InvalidKey = 8,
        QlmLicenseStatus_InvalidProduct = 16,
        QlmLicenseStatus_InvalidVersion = 32,
        QlmLicenseStatus_EvaluationExpired = 64,
        QlmLicenseStatus_InvalidDigitalsignature = 128,
        QlmLicenseStatus_InvalidMachine = 256,
        QlmLicenseStatus_SeatLimitationExceeded = 1024,
        QlmLicenseStatus_RevokedIn = 2048
    }
}
