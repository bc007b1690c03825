/*
 * Loads the code-set lookup tables used in eligibility processing into public static dictionaries.
 * Each table is assigned from the base LoadDictionaryWithMenuItem under a lookup key with a menu
 * caption. The base constructor is given "codesets.htm" and sets foundFile; when foundFile is
 * false, the constructor returns before loading anything. Because the fields are static, each
 * successful construction replaces the tables for every user in the process. After loading, the
 * shared static ds is released, and menu items are then optionally attached under the given
 * parent.
 */
using HIPAAUtilities;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HIPAAEligibility.Classes
{
  public class DictionariesEligibility : DictionariesUtil
  {
    /// <summary>
    /// These stay null until a constructor runs with foundFile set.
    /// </summary>
    public static Dictionary<string, string> BenefitQuantityQualifier;
    public static Dictionary<string, string> CommCode;
    public static Dictionary<string, string> CoverageLevel;
    public static Dictionary<string, string> DateCode;
    public static Dictionary<string, string> DeliveryFrequency;
    public static Dictionary<string, string> DeliveryPatternTime;
    public static Dictionary<string, string> EligibilityCode;
    public static Dictionary<string, string> EmploymentStatusCode;
    public static Dictionary<string, string> EntityCode;
    public static Dictionary<string, string> EntityCodeCompany;
    public static Dictionary<string, string> EntityID;
    public static Dictionary<string, string> EntityRelationship;
    public static Dictionary<string, string> FacilityType;
    public static Dictionary<string, string> FollowUpCode;
    public static Dictionary<string, string> GenderCode;
    public static Dictionary<string, string> GovernmentServiceAffiliationCode;
    public static Dictionary<string, string> HICode;
    public static Dictionary<string, string> IDCode;
    public static Dictionary<string, string> InformationStatusCode;
    public static Dictionary<string, string> InPlanNetworkIndicator;
    public static Dictionary<string, string> InsuranceType;
    public static Dictionary<string, string> MilitaryServiceRankCode;
    public static Dictionary<string, string> Modifier;
    public static Dictionary<string, string> ProcedureType;
    public static Dictionary<string, string> ProviderTaxonomy;
    public static Dictionary<string, string> ProviderType;
    public static Dictionary<string, string> RejectCode;
    public static Dictionary<string, string> RelationshipCode;
    public static Dictionary<string, string> ServiceType;
    public static Dictionary<string, string> TimeCode;
    public static Dictionary<string, string> UnitorBasisforMeasurementCode;


    /// <summary>
    /// parentMenuItem may be null, in which case the menu-name list is not created here. setMenu
    /// still decides whether SetMenuItems is called with that null parent.
    /// </summary>
    public DictionariesEligibility(ToolStripMenuItem parentMenuItem, bool setMenu = true): base(LogEligibility.Instance, "codesets.htm", true)
    { 
      if (!foundFile) return;
      if (parentMenuItem != null) _menuItemsNames = new List<ToolStripMenuItem>();

      // Each call passes the lookup key and the caption for its menu entry, and the 31 calls run
      // in alphabetical order of key.
      BenefitQuantityQualifier = base.LoadDictionaryWithMenuItem("BenefitQuantityQualifier", "Benefit Quantity Qualifiers");
      CommCode = base.LoadDictionaryWithMenuItem("CommCode", "Communication Codes");
      CoverageLevel = base.LoadDictionaryWithMenuItem("CoverageLevel", "Coverage Level Codes");
      DateCode = base.LoadDictionaryWithMenuItem("DateCode", "Date Codes");
      DeliveryFrequency = base.LoadDictionaryWithMenuItem("DeliveryFrequency", "Delivery Frequency Codes");
      DeliveryPatternTime = base.LoadDictionaryWithMenuItem("DeliveryPatternTime", "Delivery Pattern Time Codes");
      EligibilityCode = base.LoadDictionaryWithMenuItem("EligibilityCode", "Eligibility Codes");
      EmploymentStatusCode = base.LoadDictionaryWithMenuItem("EmploymentStatusCode", "Employment Status Codes");
      EntityCode = base.LoadDictionaryWithMenuItem("EntityCode", "Entity Codes");
      EntityCodeCompany = base.LoadDictionaryWithMenuItem("EntityCodeCompany", "Entity Code Company");
      EntityID = base.LoadDictionaryWithMenuItem("EntityID", "Entity ID");
      EntityRelationship = base.LoadDictionaryWithMenuItem("EntityRelationship", "Entity Relationship");
      FacilityType = base.LoadDictionaryWithMenuItem("FacilityType", "Facility Type Codes");
      FollowUpCode = base.LoadDictionaryWithMenuItem("FollowUpCode", "Follow Up Codes");
      GenderCode = base.LoadDictionaryWithMenuItem("GenderCode", "Gender Codes");
      GovernmentServiceAffiliationCode = base.LoadDictionaryWithMenuItem("GovernmentServiceAffiliationCode", "Government Service Affiliation Codes");
      HICode = base.LoadDictionaryWithMenuItem("HICode", "HI Codes");
      IDCode = base.LoadDictionaryWithMenuItem("IDCode", "ID Codes");
      InformationStatusCode = base.LoadDictionaryWithMenuItem("InformationStatusCode", "Information Status Codes");
      InPlanNetworkIndicator = base.LoadDictionaryWithMenuItem("InPlanNetworkIndicator", "In Plan Network Indicator Codes");
      InsuranceType = base.LoadDictionaryWithMenuItem("InsuranceType", "Insurance Type Codes");
      MilitaryServiceRankCode = base.LoadDictionaryWithMenuItem("MilitaryServiceRankCode", "Military Service Rank Codes");
      Modifier = base.LoadDictionaryWithMenuItem("Modifier", "Modifiers");
      ProcedureType = base.LoadDictionaryWithMenuItem("ProcedureType", "Procedure Type Codes");
      ProviderTaxonomy = base.LoadDictionaryWithMenuItem("ProviderTaxonomy", "Provider Taxonomy Codes");
      ProviderType = base.LoadDictionaryWithMenuItem("ProviderType", "Provider Type Codes");
      RejectCode = base.LoadDictionaryWithMenuItem("RejectCode", "Reject Codes");
      RelationshipCode = base.LoadDictionaryWithMenuItem("RelationshipCode", "Relationship Codes");
      ServiceType = base.LoadDictionaryWithMenuItem("ServiceType", "Service Type Codes");
      TimeCode = base.LoadDictionaryWithMenuItem("TimeCode", "Time Codes");
      UnitorBasisforMeasurementCode = base.LoadDictionaryWithMenuItem("UnitorBasisforMeasurementCode", "Unit or Basis for Measurement Codes");

      // The shared static ds is released only after all 31 tables are assigned. It is set to null
      // after Dispose, so a later null check like this one finds no disposed instance.
      if (HIPAAUtilities.DictionariesUtil.ds != null)
      {
        HIPAAUtilities.DictionariesUtil.ds.Dispose();
        HIPAAUtilities.DictionariesUtil.ds = null;
      }
          
      // Menu items are attached last, once the tables exist. With the parameterless constructor
      // this runs with a null parent.
      if (setMenu)
        base.SetMenuItems(parentMenuItem);
    }

        /// <summary>
        /// Delegates to the main constructor with no parent menu and setMenu true.
        /// </summary>
        public DictionariesEligibility()
            : this(null, true)
        {
        }
    }

}
