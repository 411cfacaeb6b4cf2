/*
 * Lists the keys for message strings. z4exT parses Continue, GenericEx, GenericExMessage and
 * ErrorOnLowLayer by name into its V type. The attributes on e_Z4ErrorCode and e_Z4ErrorSolution
 * point at entries here, and z4exCT.Message passes one to _st._s with its parameters. No member
 * has an explicit value, so each takes its position counted from zero, and inserting an entry
 * renumbers every entry after it.
 */
namespace renteNex
{
    public enum e_se
    {
        /// <summary>
        /// Value zero, so it is default(e_se).
        /// </summary>
        Empty,
        Continue,
        GenericEx,
        /// <summary>
        /// Used by z4exT.Throw for a plain exception, with that exception's Message as the single
        /// parameter.
        /// </summary>
        GenericExMessage,
        /// <summary>
        /// Given to wrappers around an inner z4exT.
        /// </summary>
        ErrorOnLowLayer,
        ErrorFromSvr,

        CantLoadFile,
        CantLoadExcelFile,
        FailToLoadIniFile,
        XmlDocError,
        XmlToInstance,
        XmlSerialize,
        Work_XmlDeserialize,
        InvalidXML,
        InvalidVersion,
        /// <summary>
        /// The SOL_ entries are the texts named by the Z4ErrorSolution attributes on
        /// e_Z4ErrorSolution.
        /// </summary>
        SOL_Reinstall,
        SOL_ReStart,
        SOL_Retry,
        SOL_Update,
        SOL_VerifyIDorPW,
        ReportOnForm,

        Order_ChangeUOS,
        Order_FillOrderByState,
        FailToLogin,
        FailToLoginSiteID,
        FailToGetIP,
        NoPassword,
        AddTask,
        ExclusiveTask,
        SwitchDefault,
        FailCreateObject,
        Order_FillEsSiteTableByUse,
        FailChangeRow,
        Order_FailGetOrder,
        FailChange,
        FailCreateColumnButton,
        Order_FailOrderExportToExcel,
        FailSetControl,
        MakeGroupOrder,
        UpdateGroupOrder,
        SingleIntance,
        ExcuteMainExe,
        OmsKey,
        GetEsellersGMKey,
        GetSellersGMOtpKey,
        ConfirmOrder,
        InputInvoice,
        GetOrderCount,
        DataTableRowCountIsZero,
        MEMOProcess,
        HTTPResponseToXMLError,
        VerifyBeforeUOS,
        GetUOSLog,
        GetItemsLoginFailed,
        GetQnAsLoginFailed,
        GetOrderOnSiteFailed,
        OrderDetailInfoFailed,
        FailSendAnswerSiteError,
        FailModifyAnswerSiteError,
        FailCancelAnswerSiteError,
        EX_Work1,
        EX_Work2,
        TableSikmaMustBeSame,
        UploadGallery,
        ErrorOnInterparkOrder,
        ErrorOnSetInterParkID,
        ErrorOnSetSK11,
        UOS2UserLevel,
        CantUseSubID,
        CantUseSubIDZoo4LevelLow,
        CantTaskZoo4LevelLow,
        OrderDeleteMustBeOnESC,

        CantVerifyVersion,
        GetADsLoginFailed,
        CantFindZ4Svr,
        DBExclusived,
        WrongDBOPCODE,
        DBTaskExclusived,
        HDCError,
        ParseGMarketSel,
        CheckServerTime,
        EmergencyCheckServerTime,
        HTTPFail,
        NOT_FIND_FILE,
        errFormat_DescError,

    }
}
