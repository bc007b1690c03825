/*
 * Builds fixed trees of field nodes in Windows Forms TreeView controls for eligibility request
 * headers and details, response headers, members, benefits and validation data, one public Fill
 * method per tree. Each Fill method calls PrepareTreeView to hide and empty the control and
 * suspend its layout. It then adds group nodes at the root and field nodes beneath them, and ends
 * with FinishWorkWithTreeView, which shows the control, resumes layout and selects the first root.
 * Fields are added either with TreeNodeCollection.Add(key, text) or through the SQLSetupUtil
 * helpers. Because every Fill clears the control first, calling one again rebuilds the tree rather
 * than appending a second copy.
 */
namespace HIPAAEligibility.Classes
{
    using HIPAAUtilities.Database;
    using System.Windows.Forms;

    /// <summary>
    /// The class holds no fields, so each call works only on the TreeView passed in, and any Fill
    /// method can be applied to any number of controls. The Fill methods do not depend on one
    /// another. The only required order is inside each one: PrepareTreeView before any node is
    /// added and FinishWorkWithTreeView after the last one.
    /// </summary>
    public static class SQLSetupEligUtil
    {
        /// <summary>
        /// Uses SQLSetupUtil to Add all the Nodes Needed for tvwHeader
        /// </summary>
        /// <param name="tvwHeader"></param>
        public static void FillRequestHeaderNodesForImport(TreeView tvwHeader)
        {
            // This must run before any node is added. It clears the control, so nodes added
            // earlier would be discarded, and it suspends layout, which FinishWorkWithTreeView
            // resumes at the end of this method.
            PrepareTreeView(tvwHeader);
            // This variable is reused as the current group. Each group node is assigned to it, and
            // fields are added to thisNode.Nodes until the next group replaces it.
            TreeNode thisNode;

            // Nodes.Add(key, text) returns the node it creates, which is why the result can be
            // kept as the parent of the fields below. The first argument becomes the node's Name,
            // which is used for lookups by key, and the second becomes its displayed Text.
            thisNode = tvwHeader.Nodes.Add("Header", "Header Data");
            // Nodes.Add returns the new child, so SetRequired receives the EligibilityId field
            // node itself, not the Header group. The label adds "(Key)" while the Name stays
            // "EligibilityId", so a lookup by Name must use the plain key.
            SQLSetupUtil.SetRequired(thisNode.Nodes.Add("EligibilityId", "EligibilityId (Key)"));
            thisNode.Nodes.Add("TradingPartnerID", "TradingPartnerID");
            thisNode.Nodes.Add("TradingPartnerIDQual", "TradingPartnerIDQual");
            // Unlike its neighbours, this field is created by SQLSetupUtil.AddNode from a single
            // name. Whatever that helper sets on the node is decided there, not here. The name
            // passed is "AppReceiverID".
            SQLSetupUtil.AddNode(thisNode, "AppReceiverID");
            thisNode.Nodes.Add("FileName", "FileName");
            thisNode.Nodes.Add("FileDate", "FileDate");
            thisNode.Nodes.Add("FileTime", "FileTime");
            thisNode.Nodes.Add("ProcessDate", "ProcessDate");
            thisNode.Nodes.Add("ProcessTime", "ProcessTime");
            thisNode.Nodes.Add("Version", "Version");
            thisNode.Nodes.Add("PurposeCode", "PurposeCode");
            thisNode.Nodes.Add("TransactionID", "TransactionID");
            thisNode.Nodes.Add("TransactionType", "TransactionType");

            // The additional file-level group is created by AddNodeOptional on the tree itself.
            // The node it returns is kept in tnParent, so the sixteen fields below attach to it
            // and not to the Header group held in thisNode.
            TreeNode tnParent = SQLSetupUtil.AddNodeOptional(tvwHeader, "AddiFileData", "Additional File Level Data");

            // Each optional field uses the single-name overload with tnParent as the parent, so
            // all sixteen get the same treatment from that helper. Each Add call appends, so the
            // call order is the order the siblings appear in.
            SQLSetupUtil.AddNodeOptional(tnParent, "AuthInfoType");
            SQLSetupUtil.AddNodeOptional(tnParent, "AuthInfo");
            SQLSetupUtil.AddNodeOptional(tnParent, "SecurityInfoType");
            SQLSetupUtil.AddNodeOptional(tnParent, "SecurityInfo");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeReceiverIDType");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeReceiverID");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeDate");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeTime");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeControlNo");
            SQLSetupUtil.AddNodeOptional(tnParent, "AckRequested");
            SQLSetupUtil.AddNodeOptional(tnParent, "AppSenderCode");
            SQLSetupUtil.AddNodeOptional(tnParent, "AppRecieverCode");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupCreationDate");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupCreationTime");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupControlNo");
            SQLSetupUtil.AddNodeOptional(tnParent, "TransactionSetControlNo");

            // Reassigning thisNode starts the Source Information group. From here on, fields go
            // under Source and none are added to the Header group.
            thisNode = tvwHeader.Nodes.Add("Source", "Source Information");
            thisNode.Nodes.Add("SourceEntityID", "SourceEntityID");
            thisNode.Nodes.Add("SourceName", "SourceName");
            thisNode.Nodes.Add("SourceFirstName", "SourceFirstName");
            thisNode.Nodes.Add("SourceMiddleName", "SourceMiddleName");
            thisNode.Nodes.Add("SourceSuffix", "SourceSuffix");
            thisNode.Nodes.Add("SourceIDQual", "SourceIDQual");
            thisNode.Nodes.Add("SourceID", "SourceID");

            // The Receiver group has twenty-seven fields. They cover the receiver's name, IDs with
            // three numbered qualifier/ID pairs, address, contact details and provider codes, all
            // added in display order.
            thisNode = tvwHeader.Nodes.Add("Receiver", "Receiver Information");
            thisNode.Nodes.Add("ReceiverEntityID", "ReceiverEntityID");
            thisNode.Nodes.Add("ReceiverName", "ReceiverName");
            thisNode.Nodes.Add("ReceiverFirstName", "ReceiverFirstName");
            thisNode.Nodes.Add("ReceiverMiddleName", "ReceiverMiddleName");
            thisNode.Nodes.Add("ReceiverSuffix", "ReceiverSuffix");
            thisNode.Nodes.Add("ReceiverIDQual", "ReceiverIDQual");
            thisNode.Nodes.Add("ReceiverID", "ReceiverID");
            thisNode.Nodes.Add("ReceiverOtherIDQual1", "ReceiverOtherIDQual1");
            thisNode.Nodes.Add("ReceiverOtherID1", "ReceiverOtherID1");
            thisNode.Nodes.Add("ReceiverOtherIDQual2", "ReceiverOtherIDQual2");
            thisNode.Nodes.Add("ReceiverOtherID2", "ReceiverOtherID2");
            thisNode.Nodes.Add("ReceiverOtherIDQual3", "ReceiverOtherIDQual3");
            thisNode.Nodes.Add("ReceiverOtherID3", "ReceiverOtherID3");
            thisNode.Nodes.Add("ReceiverAddress1", "ReceiverAddress1");
            thisNode.Nodes.Add("ReceiverAddress2", "ReceiverAddress2");
            thisNode.Nodes.Add("ReceiverCity", "ReceiverCity");
            thisNode.Nodes.Add("ReceiverState", "ReceiverState");
            thisNode.Nodes.Add("ReceiverZip", "ReceiverZip");
            thisNode.Nodes.Add("ReceiverCountry", "ReceiverCountry");
            thisNode.Nodes.Add("ReceiverSubdivision", "ReceiverSubdivision");
            // The key and the label on this line are different strings, so code that finds this
            // node by Name must use the key exactly as it is written here.
            thisNode.Nodes.Add("ReceieverContact", "RecieverContact");
            thisNode.Nodes.Add("ReceiverTelefone", "ReceiverTelefone");
            thisNode.Nodes.Add("ReceiverExtension", "ReceiverExtension");
            thisNode.Nodes.Add("ReceiverFax", "ReceiverFax");
            thisNode.Nodes.Add("ReceiverEmail", "ReceiverEmail");
            thisNode.Nodes.Add("ReceiverProviderCode", "ReceiverProviderCode");
            thisNode.Nodes.Add("ReceiverProviderTaxonomy", "ReceiverProviderTaxonomy");

            // The Subscriber group has thirty-three fields. The numbered families
            // (OtherIDQual/OtherID 1 to 3 and DateQual/DateFrom/DateTo 1 to 2) are written out by
            // hand, so adding another instance means adding lines here and in every other method
            // that repeats this group.
            thisNode = tvwHeader.Nodes.Add("Subscriber", "Subscriber Information");
            thisNode.Nodes.Add("SubscriberName", "SubscriberName");
            thisNode.Nodes.Add("SubscriberFirstName", "SubscriberFirstName");
            thisNode.Nodes.Add("SubscriberMiddleName", "SubscriberMiddleName");
            thisNode.Nodes.Add("SubscriberSuffix", "SubscriberSuffix");
            thisNode.Nodes.Add("SubscriberIDQual", "SubscriberIDQual");
            thisNode.Nodes.Add("SubscriberID", "SubscriberID");
            thisNode.Nodes.Add("SubscriberOtherIDQual1", "SubscriberOtherIDQual1");
            thisNode.Nodes.Add("SubscriberOtherID1", "SubscriberOtherID1");
            thisNode.Nodes.Add("SubscriberOtherIDQual2", "SubscriberOtherIDQual2");
            thisNode.Nodes.Add("SubscriberOtherID2", "SubscriberOtherID2");
            thisNode.Nodes.Add("SubscriberOtherIDQual3", "SubscriberOtherIDQual3");
            thisNode.Nodes.Add("SubscriberOtherID3", "SubscriberOtherID3");
            thisNode.Nodes.Add("SubscriberAddress1", "SubscriberAddress1");
            thisNode.Nodes.Add("SubscriberAddress2", "SubscriberAddress2");
            thisNode.Nodes.Add("SubscriberCity", "SubscriberCity");
            thisNode.Nodes.Add("SubscriberState", "SubscriberState");
            thisNode.Nodes.Add("SubscriberZip", "SubscriberZip");
            thisNode.Nodes.Add("SubscriberCountry", "SubscriberCountry");
            thisNode.Nodes.Add("SubscriberSubdivision", "SubscriberSubdivision");
            thisNode.Nodes.Add("SubscriberProviderCode", "SubscriberProviderCode");
            thisNode.Nodes.Add("SubscriberProviderIDQual", "SubscriberProviderIDQual");
            thisNode.Nodes.Add("SubscriberProviderTaxonomy", "SubscriberProviderTaxonomy");
            thisNode.Nodes.Add("SubscriberSex", "SubscriberSex");
            thisNode.Nodes.Add("SubscriberBirthDate", "SubscriberBirthDate");
            // The key keeps the lowercase "is" as written, and any lookup by Name must match that
            // exact casing.
            thisNode.Nodes.Add("SubscriberisPatient", "SubscriberisPatient");
            thisNode.Nodes.Add("RelationshipToSubscriber", "RelationshipToSubscriber");
            thisNode.Nodes.Add("BirthSequenceNumber", "BirthSequenceNumber");
            thisNode.Nodes.Add("SubscriberDateQual1", "SubscriberDateQual1");
            thisNode.Nodes.Add("SubscriberDateFrom1", "SubscriberDateFrom1");
            thisNode.Nodes.Add("SubscriberDateTo1", "SubscriberDateTo1");
            thisNode.Nodes.Add("SubscriberDateQual2", "SubscriberDateQual2");
            thisNode.Nodes.Add("SubscriberDateFrom2", "SubscriberDateFrom2");
            thisNode.Nodes.Add("SubscriberDateTo2", "SubscriberDateTo2");

            // The Dependent group repeats the Subscriber fields with the Dependent prefix, minus
            // the patient flag, relationship and birth-sequence fields, giving thirty fields.
            thisNode = tvwHeader.Nodes.Add("Dependent", "Dependent Information");
            thisNode.Nodes.Add("DependentName", "DependentName");
            thisNode.Nodes.Add("DependentFirstName", "DependentFirstName");
            thisNode.Nodes.Add("DependentMiddleName", "DependentMiddleName");
            thisNode.Nodes.Add("DependentSuffix", "DependentSuffix");
            thisNode.Nodes.Add("DependentIDQual", "DependentIDQual");
            thisNode.Nodes.Add("DependentID", "DependentID");
            thisNode.Nodes.Add("DependentOtherIDQual1", "DependentOtherIDQual1");
            thisNode.Nodes.Add("DependentOtherID1", "DependentOtherID1");
            thisNode.Nodes.Add("DependentOtherIDQual2", "DependentOtherIDQual2");
            thisNode.Nodes.Add("DependentOtherID2", "DependentOtherID2");
            thisNode.Nodes.Add("DependentOtherIDQual3", "DependentOtherIDQual3");
            thisNode.Nodes.Add("DependentOtherID3", "DependentOtherID3");
            thisNode.Nodes.Add("DependentAddress1", "DependentAddress1");
            thisNode.Nodes.Add("DependentAddress2", "DependentAddress2");
            thisNode.Nodes.Add("DependentCity", "DependentCity");
            thisNode.Nodes.Add("DependentState", "DependentState");
            thisNode.Nodes.Add("DependentZip", "DependentZip");
            thisNode.Nodes.Add("DependentCountry", "DependentCountry");
            thisNode.Nodes.Add("DependentSubdivision", "DependentSubdivision");
            thisNode.Nodes.Add("DependentProviderCode", "DependentProviderCode");
            thisNode.Nodes.Add("DependentProviderIDQual", "DependentProviderIDQual");
            thisNode.Nodes.Add("DependentProviderTaxonomy", "DependentProviderTaxonomy");
            thisNode.Nodes.Add("DependentSex", "DependentSex");
            thisNode.Nodes.Add("DependentBirthDate", "DependentBirthDate");
            thisNode.Nodes.Add("DependentDateQual1", "DependentDateQual1");
            thisNode.Nodes.Add("DependentDateFrom1", "DependentDateFrom1");
            thisNode.Nodes.Add("DependentDateTo1", "DependentDateTo1");
            thisNode.Nodes.Add("DependentDateQual2", "DependentDateQual2");
            thisNode.Nodes.Add("DependentDateFrom2", "DependentDateFrom2");
            thisNode.Nodes.Add("DependentDateTo2", "DependentDateTo2");

            // The Request group has twenty-nine fields. They are twelve trace fields (number,
            // entity ID and additional ID, twice each for subscriber and dependent), eight
            // diagnosis qualifier/code pairs, and a final Status field.
            thisNode = tvwHeader.Nodes.Add("Request", "Request Information");
            thisNode.Nodes.Add("SubscriberTraceNumber1", "SubscriberTraceNumber1");
            thisNode.Nodes.Add("SubscriberTraceEntityID1", "SubscriberTraceEntityID1");
            thisNode.Nodes.Add("SubscriberTraceAddiID1", "SubscriberTraceAddiID1");
            thisNode.Nodes.Add("SubscriberTraceNumber2", "SubscriberTraceNumber2");
            thisNode.Nodes.Add("SubscriberTraceEntityID2", "SubscriberTraceEntityID2");
            thisNode.Nodes.Add("SubscriberTraceAddiID2", "SubscriberTraceAddiID2");
            thisNode.Nodes.Add("DependentTraceNumber1", "DependentTraceNumber1");
            thisNode.Nodes.Add("DependentTraceEntityID1", "DependentTraceEntityID1");
            thisNode.Nodes.Add("DependentTraceAddiID1", "DependentTraceAddiID1");
            thisNode.Nodes.Add("DependentTraceNumber2", "DependentTraceNumber2");
            thisNode.Nodes.Add("DependentTraceEntityID2", "DependentTraceEntityID2");
            thisNode.Nodes.Add("DependentTraceAddiID2", "DependentTraceAddiID2");
            thisNode.Nodes.Add("DiagQual1", "DiagQual1");
            thisNode.Nodes.Add("Diag1", "Diag1");
            thisNode.Nodes.Add("DiagQual2", "DiagQual2");
            thisNode.Nodes.Add("Diag2", "Diag2");
            thisNode.Nodes.Add("DiagQual3", "DiagQual3");
            thisNode.Nodes.Add("Diag3", "Diag3");
            thisNode.Nodes.Add("DiagQual4", "DiagQual4");
            thisNode.Nodes.Add("Diag4", "Diag4");
            thisNode.Nodes.Add("DiagQual5", "DiagQual5");
            thisNode.Nodes.Add("Diag5", "Diag5");
            thisNode.Nodes.Add("DiagQual6", "DiagQual6");
            thisNode.Nodes.Add("Diag6", "Diag6");
            thisNode.Nodes.Add("DiagQual7", "DiagQual7");
            thisNode.Nodes.Add("Diag7", "Diag7");
            thisNode.Nodes.Add("DiagQual8", "DiagQual8");
            thisNode.Nodes.Add("Diag8", "Diag8");
            thisNode.Nodes.Add("Status", "Status");


            // Passing doExpandAll: false leaves every group collapsed. FillRequestHeaderNodes
            // builds nearly the same tree but expands it. Selecting Nodes[0] inside the call works
            // because root groups were added above.
            FinishWorkWithTreeView(tvwHeader, doExpandAll: false);
        }

        /// <summary>
        /// Uses SQLSetupUtil to add all the Nodes needed for tvwRequestDetails
        /// </summary>
        /// <param name="tvwRequestDetails"></param>
        public static void FillRequestDetailsNodesForImport(TreeView tvwRequestDetails)
        {
            // This clears any earlier tree on the control. Using it after FillRequestDetailsNodes
            // on the same control replaces that tree rather than adding a second Eligibility
            // Details group.
            PrepareTreeView(tvwRequestDetails);
            TreeNode thisNode;

            // This is the only root node this method adds directly, so the Nodes[0] selection in
            // FinishWorkWithTreeView lands on it.
            thisNode = tvwRequestDetails.Nodes.Add("EligibilityDetails", "Eligibility Details");
            // As in the import header, the returned child is passed to SetRequired. Its Name
            // "EligibilityId" is the same key used in the import header tree, and only the label
            // differs.
            SQLSetupUtil.SetRequired(thisNode.Nodes.Add("EligibilityId", "EligibilityId (This is Header Table's Key)"));

            // The twenty fields from here on match FillRequestDetailsNodes in key and order.
            // Keeping the two trees alike requires editing both lists.
            thisNode.Nodes.Add("ServiceTypeCode", "ServiceTypeCode");
            thisNode.Nodes.Add("ProcedureIDQual", "ProcedureIDQual");
            thisNode.Nodes.Add("ProcedureID", "ProcedureID");
            thisNode.Nodes.Add("Modifier1", "Modifier1");
            thisNode.Nodes.Add("Modifier2", "Modifier2");
            thisNode.Nodes.Add("Modifier3", "Modifier3");
            thisNode.Nodes.Add("Modifier4", "Modifier4");
            thisNode.Nodes.Add("CoverageLevel", "CoverageLevel");
            thisNode.Nodes.Add("DiagnosisCodePointer1", "DiagnosisCodePointer1");
            thisNode.Nodes.Add("DiagnosisCodePointer2", "DiagnosisCodePointer2");
            thisNode.Nodes.Add("DiagnosisCodePointer3", "DiagnosisCodePointer3");
            thisNode.Nodes.Add("DiagnosisCodePointer4", "DiagnosisCodePointer4");
            thisNode.Nodes.Add("SpentDownAmount", "SpentDownAmount");
            thisNode.Nodes.Add("BilledAmount", "BilledAmount");
            thisNode.Nodes.Add("FacilityTypeCode", "FacilityTypeCode");
            thisNode.Nodes.Add("ReferralNumber", "ReferralNumber");
            thisNode.Nodes.Add("PriorAuthorizationNumber", "PriorAuthorizationNumber");
            thisNode.Nodes.Add("EligibilityDateQual", "EligibilityDateQual");
            thisNode.Nodes.Add("EligibilityDateFrom", "EligibilityDateFrom");
            thisNode.Nodes.Add("EligibilityDateTo", "EligibilityDateTo");


            // The details tree is left collapsed, as in the import header. The plain variant
            // expands it.
            FinishWorkWithTreeView(tvwRequestDetails, doExpandAll: false);
        }

        /// <summary>
        /// Setups up the request header xml nodes
        /// </summary>
        /// <param name="tvwHeader">A reference to the control that node information should be added to.</param>
        public static void FillRequestHeaderNodes(TreeView tvwHeader)
        {
            // The preparation is the same as in the import variant. This tree differs only by
            // having no EligibilityId field and by being expanded at the end.
            PrepareTreeView(tvwHeader);
            TreeNode thisNode;

            // Header Data here holds twelve fields starting at TradingPartnerID. Code that looks
            // for an EligibilityId node under Header finds none in this tree.
            thisNode = tvwHeader.Nodes.Add("Header", "Header Data");
            thisNode.Nodes.Add("TradingPartnerID", "TradingPartnerID");
            thisNode.Nodes.Add("TradingPartnerIDQual", "TradingPartnerIDQual");
            // As in the import header, this one field goes through SQLSetupUtil.AddNode, so both
            // header trees give it the same treatment.
            SQLSetupUtil.AddNode(thisNode, "AppReceiverID");
            thisNode.Nodes.Add("FileName", "FileName");
            thisNode.Nodes.Add("FileDate", "FileDate");
            thisNode.Nodes.Add("FileTime", "FileTime");
            thisNode.Nodes.Add("ProcessDate", "ProcessDate");
            thisNode.Nodes.Add("ProcessTime", "ProcessTime");
            thisNode.Nodes.Add("Version", "Version");
            thisNode.Nodes.Add("PurposeCode", "PurposeCode");
            thisNode.Nodes.Add("TransactionID", "TransactionID");
            thisNode.Nodes.Add("TransactionType", "TransactionType");

            // The node returned by AddNodeOptional again becomes the parent of the sixteen
            // optional file-level fields that follow. Passing thisNode instead would nest them
            // under Header Data.
            TreeNode tnParent = SQLSetupUtil.AddNodeOptional(tvwHeader, "AddiFileData", "Additional File Level Data");

            SQLSetupUtil.AddNodeOptional(tnParent, "AuthInfoType");
            SQLSetupUtil.AddNodeOptional(tnParent, "AuthInfo");
            SQLSetupUtil.AddNodeOptional(tnParent, "SecurityInfoType");
            SQLSetupUtil.AddNodeOptional(tnParent, "SecurityInfo");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeReceiverIDType");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeReceiverID");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeDate");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeTime");
            SQLSetupUtil.AddNodeOptional(tnParent, "InterchangeControlNo");
            SQLSetupUtil.AddNodeOptional(tnParent, "AckRequested");
            SQLSetupUtil.AddNodeOptional(tnParent, "AppSenderCode");
            SQLSetupUtil.AddNodeOptional(tnParent, "AppRecieverCode");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupCreationDate");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupCreationTime");
            SQLSetupUtil.AddNodeOptional(tnParent, "GroupControlNo");
            SQLSetupUtil.AddNodeOptional(tnParent, "TransactionSetControlNo");


            // The Source group is identical to the import tree's, seven fields with keys equal to
            // their labels.
            thisNode = tvwHeader.Nodes.Add("Source", "Source Information");
            thisNode.Nodes.Add("SourceEntityID", "SourceEntityID");
            thisNode.Nodes.Add("SourceName", "SourceName");
            thisNode.Nodes.Add("SourceFirstName", "SourceFirstName");
            thisNode.Nodes.Add("SourceMiddleName", "SourceMiddleName");
            thisNode.Nodes.Add("SourceSuffix", "SourceSuffix");
            thisNode.Nodes.Add("SourceIDQual", "SourceIDQual");
            thisNode.Nodes.Add("SourceID", "SourceID");


            // The Receiver group has the same twenty-seven fields, in the same order, as the
            // import header tree.
            thisNode = tvwHeader.Nodes.Add("Receiver", "Receiver Information");
            thisNode.Nodes.Add("ReceiverEntityID", "ReceiverEntityID");
            thisNode.Nodes.Add("ReceiverName", "ReceiverName");
            thisNode.Nodes.Add("ReceiverFirstName", "ReceiverFirstName");
            thisNode.Nodes.Add("ReceiverMiddleName", "ReceiverMiddleName");
            thisNode.Nodes.Add("ReceiverSuffix", "ReceiverSuffix");
            thisNode.Nodes.Add("ReceiverIDQual", "ReceiverIDQual");
            thisNode.Nodes.Add("ReceiverID", "ReceiverID");
            thisNode.Nodes.Add("ReceiverOtherIDQual1", "ReceiverOtherIDQual1");
            thisNode.Nodes.Add("ReceiverOtherID1", "ReceiverOtherID1");
            thisNode.Nodes.Add("ReceiverOtherIDQual2", "ReceiverOtherIDQual2");
            thisNode.Nodes.Add("ReceiverOtherID2", "ReceiverOtherID2");
            thisNode.Nodes.Add("ReceiverOtherIDQual3", "ReceiverOtherIDQual3");
            thisNode.Nodes.Add("ReceiverOtherID3", "ReceiverOtherID3");
            thisNode.Nodes.Add("ReceiverAddress1", "ReceiverAddress1");
            thisNode.Nodes.Add("ReceiverAddress2", "ReceiverAddress2");
            thisNode.Nodes.Add("ReceiverCity", "ReceiverCity");
            thisNode.Nodes.Add("ReceiverState", "ReceiverState");
            thisNode.Nodes.Add("ReceiverZip", "ReceiverZip");
            thisNode.Nodes.Add("ReceiverCountry", "ReceiverCountry");
            thisNode.Nodes.Add("ReceiverSubdivision", "ReceiverSubdivision");
            // The key and label differ here just as in the import tree, so find this node by the
            // key as written.
            thisNode.Nodes.Add("ReceieverContact", "RecieverContact");
            thisNode.Nodes.Add("ReceiverTelefone", "ReceiverTelefone");
            thisNode.Nodes.Add("ReceiverExtension", "ReceiverExtension");
            thisNode.Nodes.Add("ReceiverFax", "ReceiverFax");
            thisNode.Nodes.Add("ReceiverEmail", "ReceiverEmail");
            thisNode.Nodes.Add("ReceiverProviderCode", "ReceiverProviderCode");
            thisNode.Nodes.Add("ReceiverProviderTaxonomy", "ReceiverProviderTaxonomy");


            // The Subscriber group has the same thirty-three fields as the import variant,
            // including the patient, relationship and birth-sequence fields that the Dependent
            // group lacks.
            thisNode = tvwHeader.Nodes.Add("Subscriber", "Subscriber Information");
            thisNode.Nodes.Add("SubscriberName", "SubscriberName");
            thisNode.Nodes.Add("SubscriberFirstName", "SubscriberFirstName");
            thisNode.Nodes.Add("SubscriberMiddleName", "SubscriberMiddleName");
            thisNode.Nodes.Add("SubscriberSuffix", "SubscriberSuffix");
            thisNode.Nodes.Add("SubscriberIDQual", "SubscriberIDQual");
            thisNode.Nodes.Add("SubscriberID", "SubscriberID");
            thisNode.Nodes.Add("SubscriberOtherIDQual1", "SubscriberOtherIDQual1");
            thisNode.Nodes.Add("SubscriberOtherID1", "SubscriberOtherID1");
            thisNode.Nodes.Add("SubscriberOtherIDQual2", "SubscriberOtherIDQual2");
            thisNode.Nodes.Add("SubscriberOtherID2", "SubscriberOtherID2");
            thisNode.Nodes.Add("SubscriberOtherIDQual3", "SubscriberOtherIDQual3");
            thisNode.Nodes.Add("SubscriberOtherID3", "SubscriberOtherID3");
            thisNode.Nodes.Add("SubscriberAddress1", "SubscriberAddress1");
            thisNode.Nodes.Add("SubscriberAddress2", "SubscriberAddress2");
            thisNode.Nodes.Add("SubscriberCity", "SubscriberCity");
            thisNode.Nodes.Add("SubscriberState", "SubscriberState");
            thisNode.Nodes.Add("SubscriberZip", "SubscriberZip");
            thisNode.Nodes.Add("SubscriberCountry", "SubscriberCountry");
            thisNode.Nodes.Add("SubscriberSubdivision", "SubscriberSubdivision");
            thisNode.Nodes.Add("SubscriberProviderCode", "SubscriberProviderCode");
            thisNode.Nodes.Add("SubscriberProviderIDQual", "SubscriberProviderIDQual");
            thisNode.Nodes.Add("SubscriberProviderTaxonomy", "SubscriberProviderTaxonomy");
            thisNode.Nodes.Add("SubscriberSex", "SubscriberSex");
            thisNode.Nodes.Add("SubscriberBirthDate", "SubscriberBirthDate");
            thisNode.Nodes.Add("SubscriberisPatient", "SubscriberisPatient");
            thisNode.Nodes.Add("RelationshipToSubscriber", "RelationshipToSubscriber");
            thisNode.Nodes.Add("BirthSequenceNumber", "BirthSequenceNumber");
            thisNode.Nodes.Add("SubscriberDateQual1", "SubscriberDateQual1");
            thisNode.Nodes.Add("SubscriberDateFrom1", "SubscriberDateFrom1");
            thisNode.Nodes.Add("SubscriberDateTo1", "SubscriberDateTo1");
            thisNode.Nodes.Add("SubscriberDateQual2", "SubscriberDateQual2");
            thisNode.Nodes.Add("SubscriberDateFrom2", "SubscriberDateFrom2");
            thisNode.Nodes.Add("SubscriberDateTo2", "SubscriberDateTo2");


            // The Dependent group has the same thirty fields as in the import tree.
            thisNode = tvwHeader.Nodes.Add("Dependent", "Dependent Information");
            thisNode.Nodes.Add("DependentName", "DependentName");
            thisNode.Nodes.Add("DependentFirstName", "DependentFirstName");
            thisNode.Nodes.Add("DependentMiddleName", "DependentMiddleName");
            thisNode.Nodes.Add("DependentSuffix", "DependentSuffix");
            thisNode.Nodes.Add("DependentIDQual", "DependentIDQual");
            thisNode.Nodes.Add("DependentID", "DependentID");
            thisNode.Nodes.Add("DependentOtherIDQual1", "DependentOtherIDQual1");
            thisNode.Nodes.Add("DependentOtherID1", "DependentOtherID1");
            thisNode.Nodes.Add("DependentOtherIDQual2", "DependentOtherIDQual2");
            thisNode.Nodes.Add("DependentOtherID2", "DependentOtherID2");
            thisNode.Nodes.Add("DependentOtherIDQual3", "DependentOtherIDQual3");
            thisNode.Nodes.Add("DependentOtherID3", "DependentOtherID3");
            thisNode.Nodes.Add("DependentAddress1", "DependentAddress1");
            thisNode.Nodes.Add("DependentAddress2", "DependentAddress2");
            thisNode.Nodes.Add("DependentCity", "DependentCity");
            thisNode.Nodes.Add("DependentState", "DependentState");
            thisNode.Nodes.Add("DependentZip", "DependentZip");
            thisNode.Nodes.Add("DependentCountry", "DependentCountry");
            thisNode.Nodes.Add("DependentSubdivision", "DependentSubdivision");
            thisNode.Nodes.Add("DependentProviderCode", "DependentProviderCode");
            thisNode.Nodes.Add("DependentProviderIDQual", "DependentProviderIDQual");
            thisNode.Nodes.Add("DependentProviderTaxonomy", "DependentProviderTaxonomy");
            thisNode.Nodes.Add("DependentSex", "DependentSex");
            thisNode.Nodes.Add("DependentBirthDate", "DependentBirthDate");
            thisNode.Nodes.Add("DependentDateQual1", "DependentDateQual1");
            thisNode.Nodes.Add("DependentDateFrom1", "DependentDateFrom1");
            thisNode.Nodes.Add("DependentDateTo1", "DependentDateTo1");
            thisNode.Nodes.Add("DependentDateQual2", "DependentDateQual2");
            thisNode.Nodes.Add("DependentDateFrom2", "DependentDateFrom2");
            thisNode.Nodes.Add("DependentDateTo2", "DependentDateTo2");


            // The Request group has the same twenty-nine trace, diagnosis and status fields as in
            // the import tree.
            thisNode = tvwHeader.Nodes.Add("Request", "Request Information");
            thisNode.Nodes.Add("SubscriberTraceNumber1", "SubscriberTraceNumber1");
            thisNode.Nodes.Add("SubscriberTraceEntityID1", "SubscriberTraceEntityID1");
            thisNode.Nodes.Add("SubscriberTraceAddiID1", "SubscriberTraceAddiID1");
            thisNode.Nodes.Add("SubscriberTraceNumber2", "SubscriberTraceNumber2");
            thisNode.Nodes.Add("SubscriberTraceEntityID2", "SubscriberTraceEntityID2");
            thisNode.Nodes.Add("SubscriberTraceAddiID2", "SubscriberTraceAddiID2");
            thisNode.Nodes.Add("DependentTraceNumber1", "DependentTraceNumber1");
            thisNode.Nodes.Add("DependentTraceEntityID1", "DependentTraceEntityID1");
            thisNode.Nodes.Add("DependentTraceAddiID1", "DependentTraceAddiID1");
            thisNode.Nodes.Add("DependentTraceNumber2", "DependentTraceNumber2");
            thisNode.Nodes.Add("DependentTraceEntityID2", "DependentTraceEntityID2");
            thisNode.Nodes.Add("DependentTraceAddiID2", "DependentTraceAddiID2");
            thisNode.Nodes.Add("DiagQual1", "DiagQual1");
            thisNode.Nodes.Add("Diag1", "Diag1");
            thisNode.Nodes.Add("DiagQual2", "DiagQual2");
            thisNode.Nodes.Add("Diag2", "Diag2");
            thisNode.Nodes.Add("DiagQual3", "DiagQual3");
            thisNode.Nodes.Add("Diag3", "Diag3");
            thisNode.Nodes.Add("DiagQual4", "DiagQual4");
            thisNode.Nodes.Add("Diag4", "Diag4");
            thisNode.Nodes.Add("DiagQual5", "DiagQual5");
            thisNode.Nodes.Add("Diag5", "Diag5");
            thisNode.Nodes.Add("DiagQual6", "DiagQual6");
            thisNode.Nodes.Add("Diag6", "Diag6");
            thisNode.Nodes.Add("DiagQual7", "DiagQual7");
            thisNode.Nodes.Add("Diag7", "Diag7");
            thisNode.Nodes.Add("DiagQual8", "DiagQual8");
            thisNode.Nodes.Add("Diag8", "Diag8");
            thisNode.Nodes.Add("Status", "Status");


            // This uses the default doExpandAll of true, so every group is opened before the first
            // root is selected.
            FinishWorkWithTreeView(tvwHeader);
        }

        /// <summary>
        /// Setups up the request detail xml nodes
        /// </summary>
        /// <param name="tvwRequestDetails">A reference to the control that node information should be added to.</param>
        public static void FillRequestDetailsNodes(TreeView tvwRequestDetails)
        {
            // This empties the control before rebuilding, so it can be called repeatedly on one
            // control without leaving stale nodes.
            PrepareTreeView(tvwRequestDetails);
            TreeNode thisNode;

            // This is the single root group. Its twenty fields match the import variant's, without
            // the EligibilityId node passed to SetRequired there.
            thisNode = tvwRequestDetails.Nodes.Add("EligibilityDetails", "Eligibility Details");
            thisNode.Nodes.Add("ServiceTypeCode", "ServiceTypeCode");
            thisNode.Nodes.Add("ProcedureIDQual", "ProcedureIDQual");
            thisNode.Nodes.Add("ProcedureID", "ProcedureID");
            thisNode.Nodes.Add("Modifier1", "Modifier1");
            thisNode.Nodes.Add("Modifier2", "Modifier2");
            thisNode.Nodes.Add("Modifier3", "Modifier3");
            thisNode.Nodes.Add("Modifier4", "Modifier4");
            thisNode.Nodes.Add("CoverageLevel", "CoverageLevel");
            thisNode.Nodes.Add("DiagnosisCodePointer1", "DiagnosisCodePointer1");
            thisNode.Nodes.Add("DiagnosisCodePointer2", "DiagnosisCodePointer2");
            thisNode.Nodes.Add("DiagnosisCodePointer3", "DiagnosisCodePointer3");
            thisNode.Nodes.Add("DiagnosisCodePointer4", "DiagnosisCodePointer4");
            thisNode.Nodes.Add("SpentDownAmount", "SpentDownAmount");
            thisNode.Nodes.Add("BilledAmount", "BilledAmount");
            thisNode.Nodes.Add("FacilityTypeCode", "FacilityTypeCode");
            thisNode.Nodes.Add("ReferralNumber", "ReferralNumber");
            thisNode.Nodes.Add("PriorAuthorizationNumber", "PriorAuthorizationNumber");
            thisNode.Nodes.Add("EligibilityDateQual", "EligibilityDateQual");
            thisNode.Nodes.Add("EligibilityDateFrom", "EligibilityDateFrom");
            thisNode.Nodes.Add("EligibilityDateTo", "EligibilityDateTo");


            // The details tree is expanded, since the default doExpandAll is used.
            FinishWorkWithTreeView(tvwRequestDetails);
        }

        /// <summary>
        /// Setups up the response header xml nodes
        /// </summary>
        /// <param name="tvwResponseHeader">A reference to the control that node information should be added to.</param>
        public static void FillResponseHeaderNodes(TreeView tvwResponseHeader)
        {
            // The response header has no SQLSetupUtil calls. Every node is added with Nodes.Add,
            // and each key equals its label except the receiver contact field.
            PrepareTreeView(tvwResponseHeader);
            TreeNode thisNode;

            // Header Data has eleven fields here: the request header list without AppReceiverID.
            // No additional file-level group follows.
            thisNode = tvwResponseHeader.Nodes.Add("Header", "Header Data");
            thisNode.Nodes.Add("TradingPartnerID", "TradingPartnerID");
            thisNode.Nodes.Add("TradingPartnerIDQual", "TradingPartnerIDQual");
            thisNode.Nodes.Add("FileName", "FileName");
            thisNode.Nodes.Add("FileDate", "FileDate");
            thisNode.Nodes.Add("FileTime", "FileTime");
            thisNode.Nodes.Add("ProcessDate", "ProcessDate");
            thisNode.Nodes.Add("ProcessTime", "ProcessTime");
            thisNode.Nodes.Add("Version", "Version");
            thisNode.Nodes.Add("PurposeCode", "PurposeCode");
            thisNode.Nodes.Add("TransactionID", "TransactionID");
            thisNode.Nodes.Add("TransactionType", "TransactionType");


            // The Source group has the same seven fields as in the request header trees.
            thisNode = tvwResponseHeader.Nodes.Add("Source", "Source Information");
            thisNode.Nodes.Add("SourceEntityID", "SourceEntityID");
            thisNode.Nodes.Add("SourceName", "SourceName");
            thisNode.Nodes.Add("SourceFirstName", "SourceFirstName");
            thisNode.Nodes.Add("SourceMiddleName", "SourceMiddleName");
            thisNode.Nodes.Add("SourceSuffix", "SourceSuffix");
            thisNode.Nodes.Add("SourceIDQual", "SourceIDQual");
            thisNode.Nodes.Add("SourceID", "SourceID");


            // The Receiver group repeats the request header's twenty-seven receiver fields in the
            // same order.
            thisNode = tvwResponseHeader.Nodes.Add("Receiver", "Receiver Information");
            thisNode.Nodes.Add("ReceiverEntityID", "ReceiverEntityID");
            thisNode.Nodes.Add("ReceiverName", "ReceiverName");
            thisNode.Nodes.Add("ReceiverFirstName", "ReceiverFirstName");
            thisNode.Nodes.Add("ReceiverMiddleName", "ReceiverMiddleName");
            thisNode.Nodes.Add("ReceiverSuffix", "ReceiverSuffix");
            thisNode.Nodes.Add("ReceiverIDQual", "ReceiverIDQual");
            thisNode.Nodes.Add("ReceiverID", "ReceiverID");
            thisNode.Nodes.Add("ReceiverOtherIDQual1", "ReceiverOtherIDQual1");
            thisNode.Nodes.Add("ReceiverOtherID1", "ReceiverOtherID1");
            thisNode.Nodes.Add("ReceiverOtherIDQual2", "ReceiverOtherIDQual2");
            thisNode.Nodes.Add("ReceiverOtherID2", "ReceiverOtherID2");
            thisNode.Nodes.Add("ReceiverOtherIDQual3", "ReceiverOtherIDQual3");
            thisNode.Nodes.Add("ReceiverOtherID3", "ReceiverOtherID3");
            thisNode.Nodes.Add("ReceiverAddress1", "ReceiverAddress1");
            thisNode.Nodes.Add("ReceiverAddress2", "ReceiverAddress2");
            thisNode.Nodes.Add("ReceiverCity", "ReceiverCity");
            thisNode.Nodes.Add("ReceiverState", "ReceiverState");
            thisNode.Nodes.Add("ReceiverZip", "ReceiverZip");
            thisNode.Nodes.Add("ReceiverCountry", "ReceiverCountry");
            thisNode.Nodes.Add("ReceiverSubdivision", "ReceiverSubdivision");
            // The key and label differ here as in the request trees, so a lookup must use the key
            // spelling.
            thisNode.Nodes.Add("ReceieverContact", "RecieverContact");
            thisNode.Nodes.Add("ReceiverTelefone", "ReceiverTelefone");
            thisNode.Nodes.Add("ReceiverExtension", "ReceiverExtension");
            thisNode.Nodes.Add("ReceiverFax", "ReceiverFax");
            thisNode.Nodes.Add("ReceiverEmail", "ReceiverEmail");
            thisNode.Nodes.Add("ReceiverProviderCode", "ReceiverProviderCode");
            thisNode.Nodes.Add("ReceiverProviderTaxonomy", "ReceiverProviderTaxonomy");


            // The response header is expanded in full, like the other non-import trees.
            FinishWorkWithTreeView(tvwResponseHeader);
        }

        /// <summary>
        /// Uses SQLSetupUtil to add all the nodes needed for tvwResponseMembers
        /// </summary>
        /// <param name="tvwResponseMembers"></param>
        public static void FillMemberNodes(TreeView tvwResponseMembers)
        {
            // The member tree has four groups: Subscriber, Dependent, trace numbers and military
            // personnel information. It mixes direct Nodes.Add calls with SQLSetupUtil helpers, so
            // some fields get only a key and label while others get whatever those helpers set.
            PrepareTreeView(tvwResponseMembers);

            TreeNode thisNode;

            // The Subscriber root is created with Nodes.Add, while the Dependent root below is
            // created through SQLSetupUtil.AddNode. The two roots may therefore carry different
            // settings.
            thisNode = tvwResponseMembers.Nodes.Add("Subscriber", "Subscriber Information");
            // Most subscriber fields go through AddNode with only a name. The three other-ID
            // triples below are the exception and are added directly.
            SQLSetupUtil.AddNode(thisNode, "SubscriberName");
            SQLSetupUtil.AddNode(thisNode, "SubscriberFirstName");
            SQLSetupUtil.AddNode(thisNode, "SubscriberMiddleName");
            SQLSetupUtil.AddNode(thisNode, "SubscriberSuffix");
            SQLSetupUtil.AddNode(thisNode, "SubscriberIDQual");
            SQLSetupUtil.AddNode(thisNode, "SubscriberID");
            // The three other-ID groups are added directly, each in the order qualifier, ID,
            // description. These nine nodes bypass AddNode.
            thisNode.Nodes.Add("SubscriberOtherIDQual1", "SubscriberOtherIDQual1");
            thisNode.Nodes.Add("SubscriberOtherID1", "SubscriberOtherID1");
            thisNode.Nodes.Add("SubscriberOtherIDDescription1", "SubscriberOtherIDDescription1");
            thisNode.Nodes.Add("SubscriberOtherIDQual2", "SubscriberOtherIDQual2");
            thisNode.Nodes.Add("SubscriberOtherID2", "SubscriberOtherID2");
            thisNode.Nodes.Add("SubscriberOtherIDDescription2", "SubscriberOtherIDDescription2");
            thisNode.Nodes.Add("SubscriberOtherIDQual3", "SubscriberOtherIDQual3");
            thisNode.Nodes.Add("SubscriberOtherID3", "SubscriberOtherID3");
            thisNode.Nodes.Add("SubscriberOtherIDDescription3", "SubscriberOtherIDDescription3");                 
            SQLSetupUtil.AddNode(thisNode, "SubscriberAddress1");
            SQLSetupUtil.AddNode(thisNode, "SubscriberAddress2");
            SQLSetupUtil.AddNode(thisNode, "SubscriberCity");
            SQLSetupUtil.AddNode(thisNode, "SubscriberState");
            SQLSetupUtil.AddNode(thisNode, "SubscriberZip");
            SQLSetupUtil.AddNode(thisNode, "SubscriberCountry");
            SQLSetupUtil.AddNode(thisNode, "SubscriberSubdivision");
            SQLSetupUtil.AddNode(thisNode, "SubscriberSex");
            SQLSetupUtil.AddNode(thisNode, "SubscriberBirthDate");
            SQLSetupUtil.AddNode(thisNode, "SubscriberProviderCode");
            SQLSetupUtil.AddNode(thisNode, "SubscriberProviderIDQual");
            SQLSetupUtil.AddNode(thisNode, "SubscriberProviderTaxonomy");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateQual1");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateFrom1");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateTo1");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateQual2");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateFrom2");
            SQLSetupUtil.AddNode(thisNode, "SubscriberDateTo2");
            // The birth sequence field is keyed "SubBirthSequenceNumber" here but
            // "BirthSequenceNumber" in the request trees. Code that maps fields between request
            // and response cannot assume the same key.
            SQLSetupUtil.AddNode(thisNode, "SubBirthSequenceNumber");
            SQLSetupUtil.AddNode(thisNode, "RelationshipToSubscriber");


            // This overload of AddNode takes the tree, a key and a label, and returns the node it
            // creates, which is then used as the parent of the Dependent fields below.
            thisNode = SQLSetupUtil.AddNode(tvwResponseMembers,"Dependent","Dependent Information");
            SQLSetupUtil.AddNode(thisNode, "DependentName");
            SQLSetupUtil.AddNode(thisNode, "DependentFirstName");
            SQLSetupUtil.AddNode(thisNode, "DependentMiddleName");
            SQLSetupUtil.AddNode(thisNode, "DependentSuffix");
            SQLSetupUtil.AddNode(thisNode, "DependentIDQual");
            SQLSetupUtil.AddNode(thisNode, "DependentID");
            // The dependent other-ID nodes are added directly. In groups 1 and 2 the description
            // comes before the ID, while in group 3 it comes after, and the tree shows them in
            // exactly this order.
            thisNode.Nodes.Add("DependentOtherIDQual1", "DependentOtherIDQual1");
            thisNode.Nodes.Add("DependentOtherIDDescription1", "DependentOtherIDDescription1");
            thisNode.Nodes.Add("DependentOtherID1", "DependentOtherID1");
            thisNode.Nodes.Add("DependentOtherIDQual2", "DependentOtherIDQual2");
            thisNode.Nodes.Add("DependentOtherIDDescription2", "DependentOtherIDDescription2");
            thisNode.Nodes.Add("DependentOtherID2", "DependentOtherID2");
            thisNode.Nodes.Add("DependentOtherIDQual3", "DependentOtherIDQual3");
            thisNode.Nodes.Add("DependentOtherID3", "DependentOtherID3");
            thisNode.Nodes.Add("DependentOtherIDDescription3", "DependentOtherIDDescription3");       
            SQLSetupUtil.AddNode(thisNode, "DependentAddress1");
            SQLSetupUtil.AddNode(thisNode, "DependentAddress2");
            SQLSetupUtil.AddNode(thisNode, "DependentCity");
            SQLSetupUtil.AddNode(thisNode, "DependentState");
            SQLSetupUtil.AddNode(thisNode, "DependentZip");
            SQLSetupUtil.AddNode(thisNode, "DependentCountry");
            SQLSetupUtil.AddNode(thisNode, "DependentSubdivision");
            SQLSetupUtil.AddNode(thisNode, "DependentSex");
            SQLSetupUtil.AddNode(thisNode, "DependentBirthDate");
            // The dependent birth sequence is keyed "DepBirthSequenceNumber" and sits inside the
            // Dependent group, between the birth date and the provider fields.
            SQLSetupUtil.AddNode(thisNode, "DepBirthSequenceNumber");
            SQLSetupUtil.AddNode(thisNode, "DependentProviderCode");
            SQLSetupUtil.AddNode(thisNode, "DependentProviderIDQual");
            SQLSetupUtil.AddNode(thisNode, "DependentProviderTaxonomy");
            SQLSetupUtil.AddNode(thisNode, "DependentDateQual1");
            SQLSetupUtil.AddNode(thisNode, "DependentDateFrom1");
            SQLSetupUtil.AddNode(thisNode, "DependentDateTo1");
            SQLSetupUtil.AddNode(thisNode, "DependentDateQual2");
            SQLSetupUtil.AddNode(thisNode, "DependentDateFrom2");
            SQLSetupUtil.AddNode(thisNode, "DependentDateTo2");

            // The trace-number root is created directly with the key "TRN". Its children are
            // generated by the loop below instead of being written out.
            thisNode = tvwResponseMembers.Nodes.Add("TRN", "Trace Numbers");
            // Each pass appends four nodes with the same index. For example, i = 1 adds
            // TraceNumberType1, TraceNumber1, TraceEntityID1 and TraceAddiID1, then passes 2 and 3
            // follow, giving twelve children with each trace's fields kept adjacent. Changing the
            // bound of 3 changes how many trace sets exist.
            for (int i = 1; i <= 3; i++)
            {
                // Concatenating the string with the int appends its decimal digits. For instance,
                // "TraceNumberType" + 2 gives "TraceNumberType2", with no padding.
                SQLSetupUtil.AddNode(thisNode, "TraceNumberType" + i);
                SQLSetupUtil.AddNode(thisNode, "TraceNumber" + i);
                SQLSetupUtil.AddNode(thisNode, "TraceEntityID" + i);
                SQLSetupUtil.AddNode(thisNode, "TraceAddiID" + i);
            }
            // The military personnel group is created with Nodes.Add, and its colour is set on the
            // next line.
            thisNode = tvwResponseMembers.Nodes.Add("MPI", "Military Personnel Information");
            // Only the group node gets the colour taken from SQLSetupUtil.InactiveNodeColor. In
            // Windows Forms a node's ForeColor is not inherited by its children, so the seven
            // fields below rely on AddNodeOptional for their own appearance.
            thisNode.ForeColor = SQLSetupUtil.InactiveNodeColor;
            // All seven military fields are added through AddNodeOptional with this group as the
            // parent, in display order.
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIInfoStatusCode");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIEmploymentStatusCode");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIGovernmentServiceCode");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIDescription");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIRankCode");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIDateFrom");
            SQLSetupUtil.AddNodeOptional(thisNode, "MPIDateTo");

            // The member tree is expanded fully, including the military group whose header uses
            // the colour set above.
            FinishWorkWithTreeView(tvwResponseMembers);
        }

        /// <summary>
        /// This builds a single-group benefits tree. Every one of its 109 fields is created by
        /// SQLSetupUtil.AddNode with only a name, so their appearance is set entirely by that
        /// helper.
        /// </summary>
        public static void FillBenefitsNodes(TreeView tvwCoveredBenefits)
        {
            PrepareTreeView(tvwCoveredBenefits);

            TreeNode thisNode;

            // This is the only root node, and its key has no space while its label does.
            // FinishWorkWithTreeView selects it at the end.
            thisNode = tvwCoveredBenefits.Nodes.Add("EligResponseInformation", "EligResponse Information");

            // The call order is the display order. The list runs from status and coverage fields
            // through messages, delivery fields, other IDs, six benefit date triples, ten
            // additional-info triples and the Addi entity block.
            SQLSetupUtil.AddNode(thisNode, "EligibilityStatus");
            SQLSetupUtil.AddNode(thisNode, "CoverageLevel");
            SQLSetupUtil.AddNode(thisNode, "ServiceTypeCode");
            SQLSetupUtil.AddNode(thisNode, "InsuranceTypeCode");
            SQLSetupUtil.AddNode(thisNode, "PlanCoverageDescription");
            SQLSetupUtil.AddNode(thisNode, "BenefitsInPlanNetwork");
            SQLSetupUtil.AddNode(thisNode, "CertificationRequired");
            SQLSetupUtil.AddNode(thisNode, "BenefitAvailability");
            SQLSetupUtil.AddNode(thisNode, "BenefitAmount");
            SQLSetupUtil.AddNode(thisNode, "BenefitPercent");
            SQLSetupUtil.AddNode(thisNode, "BenefitQuantityQual");
            SQLSetupUtil.AddNode(thisNode, "BenefitQuantity");
            SQLSetupUtil.AddNode(thisNode, "MedicalProcedureID");
            // The first response message key has no number, while the following nine run from 2 to
            // 10. Code that builds these names from an index must use "ResponseMessage" for the
            // first rather than "ResponseMessage1".
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage2");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage3");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage4");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage5");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage6");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage7");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage8");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage9");
            SQLSetupUtil.AddNode(thisNode, "ResponseMessage10");
            // In the delivery fields, the quantity comes before its qualifier. This differs from
            // BenefitQuantityQual above, where the qualifier comes first.
            SQLSetupUtil.AddNode(thisNode, "DeliveryQuantity");
            SQLSetupUtil.AddNode(thisNode, "DeliveryQuantityQual");
            SQLSetupUtil.AddNode(thisNode, "SamplingUnit");
            SQLSetupUtil.AddNode(thisNode, "SampleModulus");
            SQLSetupUtil.AddNode(thisNode, "TimePeriod");
            SQLSetupUtil.AddNode(thisNode, "PeriodCount");
            SQLSetupUtil.AddNode(thisNode, "DeliveryPattern");
            SQLSetupUtil.AddNode(thisNode, "DeliveryPatternTime");
            // There are two other-ID triples, each ordered qualifier, ID, description.
            SQLSetupUtil.AddNode(thisNode, "OtherIDQual1");
            SQLSetupUtil.AddNode(thisNode, "OtherID1");
            SQLSetupUtil.AddNode(thisNode, "OtherIDDescription1");
            SQLSetupUtil.AddNode(thisNode, "OtherIDQual2");
            SQLSetupUtil.AddNode(thisNode, "OtherID2");
            SQLSetupUtil.AddNode(thisNode, "OtherIDDescription2");
            // There are six benefit date triples, each with a qualifier, a from date and a to
            // date: eighteen nodes in all.
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual1");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom1");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo1");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual2");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom2");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo2");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual3");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom3");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo3");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual4");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom4");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo4");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual5");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom5");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo5");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateQual6");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateFrom6");
            SQLSetupUtil.AddNode(thisNode, "BenefitDateTo6");
            // There are ten triples of AddInfoQual, AddInfo and InjuredBodyPartName with indexes 1
            // to 10, thirty nodes in total, written out by hand rather than generated in a loop as
            // the trace numbers are.
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual1");
            SQLSetupUtil.AddNode(thisNode, "AddInfo1");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName1");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual2");
            SQLSetupUtil.AddNode(thisNode, "AddInfo2");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName2");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual3");
            SQLSetupUtil.AddNode(thisNode, "AddInfo3");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName3");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual4");
            SQLSetupUtil.AddNode(thisNode, "AddInfo4");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName4");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual5");
            SQLSetupUtil.AddNode(thisNode, "AddInfo5");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName5");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual6");
            SQLSetupUtil.AddNode(thisNode, "AddInfo6");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName6");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual7");
            SQLSetupUtil.AddNode(thisNode, "AddInfo7");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName7");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual8");
            SQLSetupUtil.AddNode(thisNode, "AddInfo8");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName8");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual9");
            SQLSetupUtil.AddNode(thisNode, "AddInfo9");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName9");
            SQLSetupUtil.AddNode(thisNode, "AddInfoQual10");
            SQLSetupUtil.AddNode(thisNode, "AddInfo10");
            SQLSetupUtil.AddNode(thisNode, "InjuredBodyPartName10");
            // The Addi block has twenty-four fields covering the additional entity's ID, name,
            // address, contact details and provider identifiers. It ends the list.
            SQLSetupUtil.AddNode(thisNode, "AddiEntityID");
            SQLSetupUtil.AddNode(thisNode, "AddiIDQual");
            SQLSetupUtil.AddNode(thisNode, "AddiID");
            SQLSetupUtil.AddNode(thisNode, "AddiLastName");
            SQLSetupUtil.AddNode(thisNode, "AddiFirstName");
            SQLSetupUtil.AddNode(thisNode, "AddiMiddleName");
            SQLSetupUtil.AddNode(thisNode, "AddiSuffix");
            SQLSetupUtil.AddNode(thisNode, "AddiAddress1");
            SQLSetupUtil.AddNode(thisNode, "AddiAddress2");
            SQLSetupUtil.AddNode(thisNode, "AddiCity");
            SQLSetupUtil.AddNode(thisNode, "AddiState");
            SQLSetupUtil.AddNode(thisNode, "AddiZip");
            SQLSetupUtil.AddNode(thisNode, "AddiCountry");
            SQLSetupUtil.AddNode(thisNode, "AddiSubdivision");
            SQLSetupUtil.AddNode(thisNode, "AddiContact");
            SQLSetupUtil.AddNode(thisNode, "AddiPhone");
            SQLSetupUtil.AddNode(thisNode, "AddiFax");
            SQLSetupUtil.AddNode(thisNode, "AddiEmail");
            SQLSetupUtil.AddNode(thisNode, "AddiAccessNumber");
            SQLSetupUtil.AddNode(thisNode, "AddiUrl");
            SQLSetupUtil.AddNode(thisNode, "AddiWorkPhone");
            SQLSetupUtil.AddNode(thisNode, "AddiProviderType");
            SQLSetupUtil.AddNode(thisNode, "AddiProviderIDQual");
            SQLSetupUtil.AddNode(thisNode, "AddiProviderID");
            // Finishing with the default settings expands the single group so that all 109 fields
            // are visible at once.
            FinishWorkWithTreeView(tvwCoveredBenefits);
        }

        /// <summary>
        /// This builds a one-group validation tree of six fields, all created through
        /// SQLSetupUtil.AddNode.
        /// </summary>
        public static void FillValidationNodes(TreeView tvwValidation)
        {
            PrepareTreeView(tvwValidation);

            TreeNode thisNode;

            // This is the only root. Its key "ValidationInfo" differs from its spaced label, and
            // it becomes the node selected at the end.
            thisNode = tvwValidation.Nodes.Add("ValidationInfo", "Validation Information");
            // The six fields, from MemberID to RejectServiceType, appear in the order of these
            // calls.
            SQLSetupUtil.AddNode(thisNode, "MemberID");
            SQLSetupUtil.AddNode(thisNode, "Valid");
            SQLSetupUtil.AddNode(thisNode, "RejectReason");
            SQLSetupUtil.AddNode(thisNode, "FollowUpCode");
            SQLSetupUtil.AddNode(thisNode, "LoopID");
            SQLSetupUtil.AddNode(thisNode, "RejectServiceType");
            // FinishWorkWithTreeView expands the validation group and selects it.
            FinishWorkWithTreeView(tvwValidation);
        }

        /// <summary>
        /// This method must be paired with FinishWorkWithTreeView on the same control, because it
        /// hides the control and suspends its layout, and only that method restores both. Passing
        /// null makes the first member access throw a NullReferenceException.
        /// </summary>
        public static void PrepareTreeView(TreeView treeView)
        {
            // Hiding the control first means the user does not see it empty or partly filled
            // between the Clear below and the final layout.
            treeView.Visible = false;
            // Clear removes every root and, with it, all descendants. Any TreeNode references a
            // caller kept from an earlier fill are no longer part of this tree.
            treeView.Nodes.Clear();
            // Layout is suspended after clearing, so the Add calls that follow run without the
            // control laying itself out after each one.
            treeView.SuspendLayout();
        }

        /// <summary>
        /// The doExpandAll parameter defaults to true. In this class only the two import variants
        /// pass false, leaving their trees collapsed.
        /// </summary>
        public static void FinishWorkWithTreeView(TreeView treeView, bool doExpandAll = true)
        {
            // The control is made visible again before layout resumes, so the following layout
            // work runs on a visible control.
            treeView.Visible = true;
            if (doExpandAll)
            {
                // ExpandAll opens every node at every depth, not just the root groups.
                treeView.ExpandAll();
            }
            // ResumeLayout(false) ends the suspension without running pending layout. The explicit
            // PerformLayout on the next line then lays the control out once.
            treeView.ResumeLayout(false);
            treeView.PerformLayout();
            // Nodes[0] throws ArgumentOutOfRangeException when the tree has no roots, so a caller
            // must add at least one node after PrepareTreeView. Every Fill method here adds a root
            // with Nodes.Add before calling this. Setting SelectedNode can also raise the
            // control's BeforeSelect and AfterSelect events, so their handlers may run at the end
            // of each fill.
            treeView.SelectedNode = treeView.Nodes[0];
        }

    }
}
