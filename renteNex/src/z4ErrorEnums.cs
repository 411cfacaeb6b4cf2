/*
 * Declares delegate signatures and the enums for item sources, error codes, suggested solutions,
 * control flags and server error codes. Members of several enums carry attributes that tie them to
 * e_se string keys. Each e_Z4ErrorCode member names one string and one or more e_Z4ErrorSolution
 * values, and each solution names its own string. GEIT.GetAttrClass reads these attributes by the
 * member's name, so renaming a member changes which field is found and how stored names parse
 * back.
 */
using System;

namespace renteNex
{
    public delegate void DEL_TaskEventImp(int pTaskUID, Object pObj);

    public delegate bool DEL_IsQuit();
    public delegate void DEL_LogMessage(Nullable<int> p1, Nullable<int> p2, String pMsg, params object[] pObj);


    /// <summary>
    /// Each member's ITEM attribute holds an e_sg entry, readable through GEIT.GetAttrClass.
    /// </summary>
    public enum e_G_ITEM_SOURCE
    {
        [ITEM(e_sg.E_G_ITEM_SOURCE_U)]
        U,
        [ITEM(e_sg.E_G_ITEM_SOURCE_K)]
        K,
        [ITEM(e_sg.E_G_ITEM_SOURCE_F)]
        F,
    }
    public enum e_Z4ErrorSolution
    {
        /// <summary>
        /// Named Nothig as written; code that stores or parses this name depends on that spelling.
        /// </summary>
        [Z4ErrorSolution(e_se.Empty)]
        Nothig,
        [Z4ErrorSolution(e_se.SOL_Reinstall)]
        Reinstall,
        [Z4ErrorSolution(e_se.SOL_ReStart)]
        ReStart,
        [Z4ErrorSolution(e_se.SOL_Retry)]
        Retry,
        [Z4ErrorSolution(e_se.SOL_Update)]
        Update,
        [Z4ErrorSolution(e_se.SOL_VerifyIDorPW)]
        VerifyIDorPW,
    }
    public enum e_Z4ErrorCode
    {
        /// <summary>
        /// Value zero, the ErrorCode a z4exT gets from its parameterless constructor.
        /// </summary>
        [z4error(e_se.Empty, e_Z4ErrorSolution.Nothig)]
        Nothing,
        /// <summary>
        /// z4exT parses this name into its T code for wrappers, and z4exCT.Message reads the error
        /// name from this attribute.
        /// </summary>
        [z4error(e_se.Continue, e_Z4ErrorSolution.Nothig)]
        Continue,
        [z4error(e_se.GenericEx, e_Z4ErrorSolution.Nothig)]
        GenericEx,
        [z4error(e_se.ErrorFromSvr, e_Z4ErrorSolution.Retry)]
        ErrorFromSvr,
        [z4error(e_se.FailToLoadIniFile, e_Z4ErrorSolution.Reinstall)]
        LoadIni,

        [z4error(e_se.Order_ChangeUOS, e_Z4ErrorSolution.Retry)]
        ChangeUOS,
        [z4error(e_se.Order_FillOrderByState, e_Z4ErrorSolution.Retry)]
        FillOrderByState,
        /// <summary>
        /// Lists two solutions, in the order given in the attribute.
        /// </summary>
        [z4error(e_se.FailToLogin, e_Z4ErrorSolution.VerifyIDorPW, e_Z4ErrorSolution.Retry)]
        FailToLogin,

        [z4error(e_se.XmlDocError, e_Z4ErrorSolution.Reinstall)]
        XmlDeserialize,
        [z4error(e_se.XmlSerialize, e_Z4ErrorSolution.Reinstall)]
        XmlSerialize,
        [z4error(e_se.AddTask, e_Z4ErrorSolution.Retry)]
        AddTask,

        [z4error(e_se.Order_FillEsSiteTableByUse, e_Z4ErrorSolution.Retry)]
        FillEsSiteTableByUse,
        [z4error(e_se.Order_FailGetOrder, e_Z4ErrorSolution.Retry)]
        FailGetOrder,

        [z4error(e_se.Order_FailOrderExportToExcel, e_Z4ErrorSolution.Retry)]
        FailOrderExportToExcel,


        [z4error(e_se.MakeGroupOrder, e_Z4ErrorSolution.Retry)]
        MakeGroupOrder,

        [z4error(e_se.UpdateGroupOrder, e_Z4ErrorSolution.Retry)]
        UpdateGroupOrder,

        /// <summary>
        /// Also lists two solutions, restart before reinstall.
        /// </summary>
        [z4error(e_se.ExcuteMainExe, e_Z4ErrorSolution.ReStart, e_Z4ErrorSolution.Reinstall)]
        ExcuteMainExe,

        [z4error(e_se.ConfirmOrder, e_Z4ErrorSolution.Reinstall)]
        ConfirmOrder,

        [z4error(e_se.InputInvoice, e_Z4ErrorSolution.Retry)]
        InputInvoice,

        [z4error(e_se.MEMOProcess, e_Z4ErrorSolution.Retry)]
        MEMOProcess,

        [z4error(e_se.VerifyBeforeUOS, e_Z4ErrorSolution.Retry)]
        VerifyBeforeUOS,

        [z4error(e_se.GetUOSLog, e_Z4ErrorSolution.Retry)]
        GetUOSLog,

        [z4error(e_se.GetItemsLoginFailed, e_Z4ErrorSolution.Retry)]
        GetItems,

        [z4error(e_se.FailSendAnswerSiteError, e_Z4ErrorSolution.Retry)]
        FailSendAnswerSiteError,
        [z4error(e_se.FailModifyAnswerSiteError, e_Z4ErrorSolution.Retry)]
        FailModifyAnswerSiteError,
        [z4error(e_se.FailCancelAnswerSiteError, e_Z4ErrorSolution.Retry)]
        FailCancelAnswerSiteError,
        /// <summary>
        /// Shares the GenericEx string with GenericEx but is a separate code.
        /// </summary>
        [z4error(e_se.GenericEx, e_Z4ErrorSolution.Nothig)]
        UnknownError,
    }
    /// <summary>
    /// Bit flags: NONE is zero and each member is one bit, so FileNotFound combined with
    /// XmlException is 5.
    /// </summary>
    [System.FlagsAttribute]
    public enum e_Z4ExControl
    {
        NONE = 0,
        FileNotFound = 1 << 0,
        Operation = 1 << 1,
        XmlException = 1 << 2,
    }

    /// <summary>
    /// Bit flags as well, with only one bit defined besides NONE.
    /// </summary>
    [System.FlagsAttribute]
    public enum e_Z4STR_SE_TYPE
    {
        NONE = 0,
        USER_ERROR_REPORT = 1 << 0,
    }

    /// <summary>
    /// Has no attributes, so GEIT lookups on its members find nothing. Its first three members have
    /// the same names and values 0 to 2 as in e_Z4ErrorCode.
    /// </summary>
    public enum e_Z4SvrErrorCode
    {
        Nothing,
        Continue,
        GenericEx,

        TimeDifferent,
        WrongSubID,
        WrongMainID,

        FailToSecure,
        WSAddTable,
        
        InsertSercureKey,
        CheckValidSercureKey,
    }
}
