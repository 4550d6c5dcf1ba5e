#pragma warning disable 1591

namespace SytaDor {
    
	/// <summary>
	/// Visitor over message elements. An implementer must define every overload, so adding a member
	/// here breaks every existing implementer until it adds the new method. The compiler picks an
	/// overload from the argument's compile-time type, so a call resolves only when that static
	/// type matches one of the parameter types below.
	/// </summary>
	public interface IMelderiaNetMsgElementVisitor {
		void Visit(Tuuid e);
		/// <summary>
		/// Takes the whole MelderiaNetMsg rather than one element, so a visitor can see the outer
		/// message as well as its parts.
		/// </summary>
		void Visit(MelderiaNetMsg msg);
        void Visit(Adcc.AnmAdccConfigurationReq e);
        void Visit(Adcc.AnmAdccConfigurationReturn e);
        void Visit(Adcc.AnmAdccConfigurationSave e);
        void Visit(Adcc.AnmAirtimeClearNetwork e);
        void Visit(Adcc.CyritraUserListSave e);
        void Visit(Adcc.CyritraUserListSaveI18N e);
        void Visit(Adcc.CyritraUserListReq e);
        void Visit(Adcc.CyritraUserListResponse e);
        void Visit(Adcc.CyritraUserListResponseI18N e);
        void Visit(Adcc.EchoUserLegacy e);
        void Visit(Adcc.EchoUserI18N e);
        void Visit(Adcc.EchoUserListLegacy e);
        void Visit(Adcc.EchoUserListI18N e);
        void Visit(Adcc.EchoUserFileLegacy e);
        void Visit(Adcc.EchoUserFileI18N e);
        void Visit(AlertsAlarms.AlertFaultNotificationsResponse e);
        void Visit(AlertsAlarms.CyritraAlertClearRequest e);
        void Visit(AlertsAlarms.CyritraAlertNotificationsRequest e);
        void Visit(AlertsAlarms.CyritraAlertNotificationsStore e);
        void Visit(AlertsAlarms.CyritraAlertNotificationTestRequest e);
        void Visit(AlertsAlarms.CyritraAlertNotificationTestResponse e);
        void Visit(AlertsAlarms.CyritraAlertsAlarmsRequest e);
        void Visit(AlertsAlarms.CyritraAlertsAlarmsResponse e);
        void Visit(auth.CyritraAccessRequest e);
        void Visit(auth.CyritraAccessResponse e);
        void Visit(auth.CyritraChallengeAnswer e);
        void Visit(auth.CyritraChallengeConnect e);
        void Visit(auth.CyritraChallengeRequest e);
        void Visit(auth.CyritraChallengeResponse e);
        void Visit(auth.CyritraNetworkManagerGet e);
        void Visit(auth.CyritraNetworkManagerReturn e);
        void Visit(auth.CyritraSignedUserRoleReq e);
        void Visit(auth.CyritraSignedUserRoleResp e);
        void Visit(auth.CyritraTokenRequest e);
        void Visit(auth.CyritraTokenRequestI18N e);
        void Visit(auth.CyritraTokenResponse e);
        void Visit(auth.CyritraUserRolesReq e);
        void Visit(auth.CyritraUserRolesReqI18N e);
        void Visit(auth.CyritraUserRolesResp e);
        void Visit(auth.CyritraUserRolesRespI18N e);
        void Visit(auth.CyritraUserRolesSave e);
        void VIsit(auth.CyritraUserRolesSaveI18N e);
        void Visit(auth.CyritraXrtChallengeConnect e);
        void Visit(Failover.CyritraFailoverConfigReq e);
        void Visit(Failover.CyritraFailoverConfigResp e);
        void Visit(Failover.CyritraFailoverConfigSet e);
        void Visit(Features.CyritraFeaturesReq e);
        void Visit(Features.CyritraFeaturesResp e);
        void Visit(FileXfer.CyritraFileBlockReq e);
        void Visit(FileXfer.CyritraFileBlockResp e);
        void Visit(FileXfer.CyritraFileXferComplete e);
        void Visit(FileXfer.CyritraFileXferHdr e);
        void Visit(FileXfer.CyritraFileXferReq e);
        void Visit(FileXfer.CyritraFileXferReqPath e);
        void Visit(rtd.CyritraBsiTransmitting e);
        void Visit(rtd.CyritraEmergencyDeclarer e);
        void Visit(rtd.CyritraEndSessionRtd e);
        void Visit(rtd.CyritraInterferenceRtd e);
        void Visit(rtd.CyritraKeyupRtd e);
        void Visit(rtd.CyritraNewSessionRtd e);
        void Visit(rtd.CyritraRepeaterLockedRtd e);
        void Visit(rtd.CyritraResourceAddedRtd e);
        void Visit(rtd.CyritraResourceRemovedRtd e);
        void Visit(rtd.CyritraRptrAlrmRtd e);
        void Visit(rtd.CyritraRtdControlChannelChange e);
        void Visit(rtd.CyritraSessionStateChange e);
        void Visit(rtd.CyritraUnkeyRtd e);
        void Visit(rtd.CyritraUnkeyRtdSr14 e);
        void Visit(rtd.CyritraUnwatchRtd e);
        void Visit(rtd.CyritraUpdateSessionId e);
        void Visit(rtd.CyritraWatchRtd e);
        /// <summary>
        /// This is the only rtd overload whose type starts with Melderia rather than Cyritra, so it
        /// is a separate type from the specific rtd messages above it.
        /// </summary>
        void Visit(rtd.MelderiaRtdMsg e);
        void Visit(smtp.CyritraSmtpSettingsRequest e);
        void Visit(smtp.CyritraSmtpSettingsResponse e);
        void Visit(smtp.CyritraSmtpSettingsStore e);
		void Visit(CyritraAck e);
		void Visit(CyritraAddGroup e);
		void Visit(CyritraAddUser e);
		void Visit(CyritraAirLoggerClear e);
		void Visit(CyritraAirLoggerGet e);
		void Visit(CyritraAirLoggerReturn e);
		void Visit(CyritraAtrArchiveFileListReq e);
		void Visit(CyritraBlockTransferStatus e);
		void Visit(CyritraChangePasswordRequest e);
        void Visit(CyritraXrtChangePasswordRequestI18N e);
		void Visit(CyritraChangePasswordResponse e);
		void Visit(CyritraCheckAssignToUser e);
		void Visit(CyritraConfigReturn e);
		void Visit(CyritraCopySuReg e);
		void Visit(CyritraDeleteGroup e);
		void Visit(CyritraDeleteSite e);
		void Visit(CyritraDeleteUser e);
		void Visit(CyritraEventLogClear e);
		void Visit(CyritraEventLogGet e);
		void Visit(CyritraEventLogGetMulti e);
		void Visit(CyritraEventLogInfo e);
		void Visit(CyritraEventLogInfoResp e);
        void Visit(CyritraEventLogInfoRespI18N e);
		void Visit(CyritraFindUserRequest e);
		void Visit(CyritraFindUserResponse e);
		void Visit(CyritraFirmwareFileListReq e);
		void Visit(CyritraFirmwareFileListResp e);
		void Visit(CyritraFirmwareFileUpload e);
		void Visit(CyritraFirmwareRemove e);
		void Visit(CyritraFirmwareUpgrade e);
		void Visit(CyritraGetConfig e);
		void Visit(CyritraGetSite e);
		void Visit(CyritraGetUser e);
		void Visit(CyritraLoginRequest e);
        void Visit(CyritraXrtLoginRequestI18N e);
		void Visit(CyritraLoginResponse e);
		void Visit(CyritraNak e);
		void Visit(CyritraNetworkReq e);
		void Visit(CyritraNetworkResp e);
		void Visit(CyritraNewGroup e);
		void Visit(CyritraNewOtaCodeplugFile e);
		void Visit(CyritraNewOtaFile e);
		void Visit(CyritraNewSite e);
		void Visit(CyritraNewUser e);
		void Visit(CyritraMelderiaInfoReq e);
		void Visit(CyritraMelderiaInfoResp e);
		void Visit(CyritraMelderiaInfoRespSr14 e);
		void Visit(CyritraPing e);
		void Visit(CyritraPong e);
		void Visit(CyritraProperties e);
		void Visit(CyritraQueryUserWithSiteAllCallEnabled e);
		void Visit(CyritraQueueOtaCodeplugFile e);
		void Visit(CyritraQueueOtaFile e);
		void Visit(CyritraReboot e);
		void Visit(CyritraRemoveGroup e);
		void Visit(CyritraRemoveMultiSites e);
		void Visit(CyritraRemoveUser e);
		void Visit(CyritraResetConfiguration e);
		void Visit(CyritraRestoreGroup e);
		void Visit(CyritraRestoreUser e);
		void Visit(CyritraSaveConfig e);
		void Visit(CyritraSaveGroup e);
		void Visit(CyritraSaveNetwork e);
		void Visit(CyritraSaveSite e);
		void Visit(CyritraSaveUser e);
		void Visit(CyritraSiteBoot e);
		void Visit(CyritraSiteReturn e);
		void Visit(CyritraSiteStatus e);
        /// <summary>
        /// The parameter type lives in the SiteStatus namespace, so it is distinct from the
        /// CyritraSiteStatus overload beside it.
        /// </summary>
        void Visit(SiteStatus.SiteStatusInfo e);
		void Visit(CyritraSiteStatusListReq e);
		void Visit(CyritraSiteStatusListResp e);
		void Visit(CyritraEraseSiteUr e);
		void Visit(CyritraSiteStatusReq e);
        void Visit(CyritraSiteUrFingerprintReq e);
        void Visit(CyritraSiteUrFingerprintResp e);
		void Visit(CyritraSnmpReq e);
		void Visit(CyritraSnmpResp e);
		void Visit(CyritraSnmpSave e);
		void Visit(CyritraStartBlockTransfer e);
		void Visit(CyritraSwitchControllerRequest e);
		void Visit(CyritraTimeGet e);
		void Visit(CyritraTimeReturn e);
		void Visit(CyritraTimeSet e);
		void Visit(CyritraUserReturn e);
		void Visit(CyritraUserStatus e);
		void Visit(CyritraXrtInfoReq e);
		void Visit(CyritraXrtInfoResp e);
		void Visit(CyritraXrtInfoRespSr14 e);
		/// <summary>
		/// The Melderia types from here down are records, lists and settings carried inside
		/// messages, not request or response messages.
		/// </summary>
		void Visit(MelderiaUnitRecord e);
		void Visit(MelderiaUnitRecordList e);
		void Visit(MelderiaSu e);
		void Visit(MelderiaGroup e);
		void Visit(MelderiaPrimaryGroup e);
		void Visit(MelderiaSiteAllCallGroup e);
		void Visit(MelderiaSiteList e);
		void Visit(MelderiaSite e);
		void Visit(AlertsAlarms.MelderiaFaultNotificationGroup e);
		void Visit(smtp.MelderiaSmtpSettings e);
		void Visit(auth.MelderiaUserRoleFileI18N e);
		void Visit(auth.MelderiaUserRoleFileLegacy e);
		void Visit(auth.MelderiaUserRoleI18N e);
		void Visit(auth.MelderiaUserRoleLegacy e);
		void Visit(Xri.CyritraXriFileTypePromptDelete e);
		void Visit(Xri.CyritraXriVoicePromptListReq e);
		void Visit(Xri.CyritraXriVoicePromptListResp e);
		void Visit(Xri.CyritraXriCallLogRequest e);
        void Visit(Xri.CyritraXriSiteStatusReq e);
        void Visit(Xri.CyritraXriSiteStatusResp e);
        void Visit(Xri.CyritraXriGatewayStatusReq e);
        void Visit(Xri.CyritraXriGatewayStatusResp e);
		void Visit(Xri.CyritraXriConfigReturn e);
		void Visit(Xri.CyritraXriSaveConfig e);
		void Visit(Xri.CyritraXriFileTypePromptSave e);
		void Visit(CyritraDiagDownloadLogRequest e);
		void Visit(CyritraDiagFileListRequest e);
		void Visit(CyritraDiagClearLogRequest e);
		void Visit(CyritraDiagGenerateLogRequest e);
		void Visit(CyritraDiagFileListResponse e);
        void Visit(FileXfer.CyritraFileXferHdrBlock e);
        void Visit(Features.CyritraFeaturesRespEx e);
        void Visit(Fgps.CyritraFgpsStart e);
        void Visit(Fgps.CyritraFgpsStop e);
        void Visit(Fgps.CyritraFgpsChannelResp e);
        void Visit(Fgps.CyritraFgpsChannelAdded e);
        void Visit(Fgps.CyritraFgpsChannelRemoved e);
        void Visit(Fgps.CyritraFgpsFrameRequest e);
        void Visit(Fgps.CyritraFgpsFindUserRequest e);
        void Visit(Fgps.CyritraFgpsFindUserResponse e);
        void Visit(Fgps.CyritraFgpsFrameReport e);
        /// <summary>
        /// The superframe, its header and its windows each get their own overload, so a visitor can
        /// walk down through an FGPS superframe level by level.
        /// </summary>
        void Visit(Fgps.MelderiaFgpsSuperframe e);
        void Visit(Fgps.MelderiaFgpsSuperframeHeader e);
        void Visit(Fgps.MelderiaFgpsWindow e);
        void Visit(Fgps.CyritraFgpsHistDataClear msg);
        void Visit(FileXfer.CyritraFileXferPrepStatus msg);
        void Visit(CyritraSuPsnConflict msg);
	}
}

namespace SytaDor.AlertsAlarms {
	/// <summary>
	/// Values run from NoAlerts = 0 to SystemHealthWarning = 9 in declaration order. NoAlerts is
	/// also default(ControllerAlert), so a field left unset reads as no alerts.
	/// </summary>
	public enum ControllerAlert {
		NoAlerts,
		ControlChannelLost,
		RepeaterAlarmDetected,
		RemoteSiteConnectionLost,
		SecondaryControllerActive,
		SecondaryControllerMissing,
		EmergencyConfigError,
		SystemHealthIssue,
		RepeaterConnectPlusModeError,
		SystemHealthWarning
	} // enum ControllerAlert
	/// <summary>
	/// Values are implicit: NoDiagnostic = 0, VSWR = 2, Reserved = 18, UserDefined6 = 26. The
	/// Reserved member keeps ExternalBatteryVoltage at 19; removing it would move every later
	/// member down by one.
	/// </summary>
	public enum DiagnosticType {
		NoDiagnostic,
		ModemTemperature,
		VSWR,
		PaOutputPower,
		TransmitFrequency,
		TransmitPower,
		ControlVoltage,
		ModemVoltage,
		RadioSignalStrengthIndicator1,
		RadioSignalStrengthIndicator2,
		PaCurrent1,
		PaCurrent2,
		PaCurrent3,
		PaCurrent4,
		PaTemperature,
		PaVoltage,
		AcVoltage,
		DcCurrent,
		Reserved,
		ExternalBatteryVoltage,
		ModemCurrent,
		UserDefined1,
		UserDefined2,
		UserDefined3,
		UserDefined4,
		UserDefined5,
		UserDefined6
	} // enum DiagnosticType
	/// <summary>
	/// Each member's value is its position counted from NoAlarms = 0. For example, counting down
	/// the list gives RxRevision = 37 and Undefined_x26 = 38, which is 0x26. The Undefined_xNN
	/// suffixes therefore match their own values in hex, and inserting or removing any member above
	/// them would break that match.
	/// </summary>
	public enum RepeaterAlarm {
		NoAlarms,
		TransmitterAlarm,
		RxAlarm,
		TempAlarm,
		ACPowerAlarm,
		FanAlarm,
		PAEEPROMCorruptionType1,
		PAEEPROMCorruptionType2,
		PAEEPROMCorruptionType3,
		ExciterEEPROMCorruptionType1,
		ExciterEEPROMCorruptionType2,
		ExciterEEPROMCorruptionType3,
		ReceiverEEPROMCorruptionType1,
		ReceiverEEPROMCorruptionType2,
		ReceiverEEPROMCorruptionType3,
		Reserved,
		PAVoltageAlarmHIGH,
		PAVoltageMinorAlarm,
		PAVoltageMajorAlarm,
		VSWRMinorAlarm,
		VSWRMajorAlarm,
		TransmitterPowerMinorAlarm2dB,
		TransmitterPowerMinorAlarm3dB,
		TransmitterPowerMajorAlarm3dB,
		InteroperabilityBetweenExciterandPA,
		IncorrectCarrierFrequency,
		IncorrectCodeplugforMTR2000PA,
		ReferenceIncompatibility,
		ExciterDriverAmpAlarm,
		ExciterFinalAmpAlarm,
		EightVoltSupplyAlarm,
		TenVoltSupplyAlarm,
		RFPowerControlAlarm,
		PAGainAlarm,
		ExtCirculatorTemp,
		PARevision,
		ExciterRevision,
		RxRevision,
		/// <summary>
		/// Undefined_x26 through Undefined_x29 have values 0x26 to 0x29, so ExtClockFallbackUnlock
		/// comes after them with 0x2A.
		/// </summary>
		Undefined_x26,
		Undefined_x27,
		Undefined_x28,
		Undefined_x29,
		ExtClockFallbackUnlock,
		ModemVoltageFailure,
		ModemModuleIDFailure,
		RxSignalStrengthTooLow,
		PAFinalOverCurrent,
		PAModuleIDFailure,
		PACommFailure,
		PAProgramFailure,
		PAFinalOverTemp,
		ChassisModuleIDFailure,
		PowerSupplyOverVoltage,
		PowerSupplyOverCurrent,
		PowerSupplyFanFailure,
		PowerSupplyModuleIDFailure,
		PowerSupplyOverTemp,
		BadBattery,
		LowBattery,
		BatteryDisconnected,
		PowerSupplyCommFailure,
		FrontPanelBoardModuleIDFailure,
		ModemPAFailure,
		ModemFanFailure
	} // enum RepeaterAlarm
} // namespace SytaDor.AlertsAlarms

namespace SytaDor.Connections {
	/// <summary>
	/// Event signature for dial progress; the status a handler sees comes from the DialEventArgs it
	/// receives.
	/// </summary>
	public delegate void DialEventHandler(object sender, DialEventArgs args);
	/// <summary>
	/// Values are Dialing = 0 through Connect = 5, so an unset value reads as Dialing.
	/// </summary>
	public enum DialEventStatus {
		Dialing,
		NoModem,
		Error,
		NoCarrier,
		Busy,
		Connect
	} // enum DialEventStatus
	public delegate void NetConStatusChangedHandler(object sender, NetConStatusChangedEventArgs args);
	public delegate void CyritraConnectionStatus(object sender);
	/// <summary>
	/// Passes the received MelderiaNetMsg whole; a handler decides what to do with it, for example
	/// by visiting it with an IMelderiaNetMsgElementVisitor.
	/// </summary>
	public delegate void CyritraHandler(object sender, MelderiaNetMsg msg);
	/// <summary>
	/// Transaction states: IDLE = 0 is the default. WAITING, TIMEOUT and RECEIVED follow with
	/// values 1 to 3.
	/// </summary>
	public enum CyritraTransState {
		IDLE,
		WAITING,
		TIMEOUT,
		RECEIVED
	} // enum CyritraTransState
	/// <summary>
	/// Reports progress as an int count named sent, unlike BytesUploadedHandler, which uses long
	/// counts.
	/// </summary>
	public delegate void CyritraTransferProgress(object sender, int sent);
	public delegate void MelderiaAuthRequestHandler(object sender, MelderiaAuthRequestEventArgs args);
	public delegate void MelderiaConnectionEventHandler(object sender, MelderiaConnectionEventArgs args);
	public delegate void MelderiaOnBeforeTokenHandler(object sender, MelderiaOnBeforeTokenEventArgs args);
	public delegate void MelderiaRebootStatusRequestHandler(object sender, MelderiaRebootStatusRequestEventArg args);
	public delegate void OnDebugWriter(MelderiaOnDebugEventArgs args);
	/// <summary>
	/// Returns whether a message matches. If several handlers are combined into one multicast
	/// delegate, invoking it returns only the last handler's result.
	/// </summary>
	public delegate bool TransIsMsgMatchHandler(MelderiaNetMsg msg);
	/// <summary>
	/// Sender is typed as CyritraTrans rather than object, so a handler can use the transaction
	/// directly without a cast.
	/// </summary>
	public delegate void TransStateHandler(CyritraTrans sender, CyritraTransState state);
} // namespace SytaDor.Connections

namespace SytaDor.EventLog {
	/// <summary>
	/// NotSet = 0 is the default, so a result that was never assigned cannot be mistaken for
	/// ComletedNormally, which is 1.
	/// </summary>
	public enum AuhuEventTransferResult {
		NotSet,
		ComletedNormally,
		ErrorTimeout
	} // enum AuhuEventTransferResult
	/// <summary>
	/// Unknown = 0 is the default; the registration and ID errors follow as 1 to 9.
	/// </summary>
	public enum ErrorType {
		Unknown,
		EsnRegistrationExpected,
		PsnRegistrationExpected,
		InvalidEsnRegistration,
		InvalidPsnRegistration,
		InvalidSuId,
		InvalidTgId,
		SuIdNotFound,
		TgIdNotFound,
		PsnNotFound
	} // enum ErrorType
	/// <summary>
	/// NONE = 0 means no conversion error; the two error kinds have values 1 and 2.
	/// </summary>
	public enum EvLgConversionErrorStates {
		NONE,
		FILE_WITH_UNSUPPORTED_PARSER,
		PARSING_ERROR
	} // enum EvLgConversionErrorStates
	/// <summary>
	/// Conversion lifecycle values: IDLE = 0, CONVERTING = 1, then the end states SUCCESS, FAILURE
	/// and USER_CANCELED as 2 to 4.
	/// </summary>
	public enum EvLgConversionStates {
		IDLE,
		CONVERTING,
		SUCCESS,
		FAILURE,
		USER_CANCELED
	} // enum EvLgConversionStates
	/// <summary>
	/// Unknown = 0 is the default; SuIsInCall is last with value 9.
	/// </summary>
	public enum FgpsAllocationFailureReason {
	    Unknown,
	    FastGpsNotSupportedBySu,
	    ReportIntervalNotSupported,
	    MaximumFgpsDataSessionsReached,
	    MaximumFgpsReportChannelsEnabledReached,
	    MaximumFgpsReportChannelsReached,
	    ResourceNotAvailable,
	    PendingSuInfoPresent,
	    NotEnoughResourcesFree,
	    SuIsInCall
	} // enum FgpsAllocationFailureReason
	public enum FgpsEventReason {
	    Unknown,
	    LargerThanExpectedReportSize,
	    Overflow,
	    InvalidFeatureSupportVersion
	} // enum FgpsEventReason
	/// <summary>
	/// The three event-log conversion delegates share the (object source, args) form, so one method
	/// with a compatible signature can be attached where the argument types allow.
	/// </summary>
	public delegate void MelderiaEvLgConversionEndedEventHandler(object source, MelderiaEvLgConversionEndedEventArgs args);
	public delegate void MelderiaEvLgConversionProgressChangedEventHandler(object source, MelderiaEvLgConversionProgressChangedEventArgs args);
	public delegate void MelderiaEvLgFileConvertedEventHandler(object source, MelderiaEvLgFileConvertedEventArgs args);
	/// <summary>
	/// Every member has an explicit value, so reordering the list changes no numbers, but changing
	/// a literal does. No member has 0xB, so casting 0xB gives an unnamed value. The Utf8 variants
	/// are separate values; MelderiaLoginEvent is 0x6 and MelderiaLoginEventUtf8 is 0x1E, so a
	/// check for one does not match the other.
	/// </summary>
	public enum MelderiaEventType {
		MelderiaAtbEvent = 0x1,
		MelderiaRepeaterEvent = 0x2,
		MelderiaSiteConnectEvent = 0x3,
		MelderiaBootEvent = 0x4,
		MelderiaBsiEvent = 0x5,
		MelderiaLoginEvent = 0x6,
		MelderiaTimeUpdateEvent = 0x7,
		MelderiaBsiWithInfoEvent = 0x8,
		MelderiaBsiErrorEvent = 0x9,
		MelderiaCcRoEvent = 0xA,
		MelderiaRptrAlrmEvent = 0xC,
		MelderiaControlChannelStatusEvent = 0xD,
		MelderiaAlertNotificationEmailFailedEvent = 0xE,
		MelderiaControllerStateSwitchEvent = 0xF,
		MelderiaEmergencyEvent = 0x10,
		MelderiaCodeplugOTAEvent = 0x11,
		MelderiaControllerAbsentEvent = 0x12,
		MelderiaSwitchFailEvent = 0x13,
		MelderiaNewIntDetEvent = 0x14,
		MelderiaNoHangTimeEvent = 0x15,
		MelderiaUnconfirmedOTAEvent = 0x16,
		MelderiaRebootEvent = 0x17,
		MelderiaEmergencyConfigErrorEvent = 0x18,
		MelderiaDataGoaheadEvent = 0x19,
		MelderiaRepeaterReconnectEvent = 0x1A,
		MelderiaSystemTimeStepBackEvent = 0x1B,
		MelderiaRepeaterNoSupportEvent = 0x1C,
		MelderiaAlertNotificationEmailFailedEventUtf8 = 0x1D,
		MelderiaLoginEventUtf8 = 0x1E,
		MelderiaUnconfirmedOTAEventUtf8 = 0x1F,
		MelderiaCodeplugOTAEventUtf8 = 0x20,
		MelderiaSvcStartErrEvent = 0x21,
		SystemHealthEvent = 0x22,
		RepeaterConnectPlusNotEnabled = 0x23,
		InvalidEsnRegistration  = 0x24,
		PriorityMonitorAnnouncement = 0x25,
		/// <summary>
		/// AUHU_Event and AUHU_REGISTRY_OVERFLOW take the consecutive values 0x26 and 0x27.
		/// </summary>
		AUHU_Event = 0x26,
		AUHU_REGISTRY_OVERFLOW = 0x27,
		MelderiaFgpsEvent = 0x28,
		RegistrationError = 0x29,
		RepeaterAlarmNGR = 0x2A,
		RadioInitGenericDataCallfailure = 0x2B,
		MelderiaFgpsAllocationFailureEvent = 0x2C,
		MelderiaFgpsStopReportTimeoutEvent = 0x2D,
		
		// XRT/XRI Client-specific events start at 0x1000
		AdccClientRegistrationEvent = 0x1000,
		/// <summary>
		/// Members after the first client event keep explicit values running on from 0x1000, up to
		/// 0x1006.
		/// </summary>
		AdccTalkpathRegistrationEvent = 0x1001,
		AdccAtrStatus = 0x1002,
		AdccDataRegistrationPathEvent = 0x1003,
		XrtBootEvent = 0x1004,
		AdccClientRegistrationEventUtf8 = 0x1005,
		XrtClientInitGenericDataCallFailure = 0x1006,

		// Client Events for XRI clients
		XriTrackResourceReqEvent = 0x8000
	} // enum MelderiaEventType
	/// <summary>
	/// Unknown = 0 is the default; AutoFallback = 1 and ConnectPlus = 2.
	/// </summary>
	public enum MelderiaRepeaterNoSupportType {
		Unknown,
		AutoFallback,
		ConnectPlus
	} // enum MelderiaRepeaterNoSupportType
	/// <summary>
	/// Unknown = 0 is the default; Disabled, Enabled and SignalingModeChange are 1 to 3.
	/// </summary>
	public enum MelderiaRepeaterReconnectReason {
		Unknown,
		Disabled,
		Enabled,
		SignalingModeChange
	} // enum MelderiaRepeaterReconnectReason
	/// <summary>
	/// None = 0 and Unknown = 1 are separate values, so a test for one does not catch the other.
	/// IncorrectNumberOfPackets is last with 13.
	/// </summary>
	public enum OtaEventRemarksEnum {
		None,
		Unknown,
		FileTransferComplete,
		ResourceNotAvailable,
		UserNotRegistered,
		CodeplugCrcNotMatched,
		FileCrcNotMatched,
		FileHeaderCrcNotMatched,
		EmergencyInProgress,
		FileTransferIncompleteOrNotVerified,
		WrongCodeplugVersion,
		WrongModel,
		LowBattery,
		IncorrectNumberOfPackets
	} // enum OtaEventRemarksEnum
	/// <summary>
	/// PRIORITY_CALL_ENDED is 0 and therefore also the default value.
	/// </summary>
	public enum PmAnnouncementFailureReasonCodes {
		PRIORITY_CALL_ENDED,
		REPEATER_WENT_IDLE
	} // enum PmAnnouncementFailureReasonCodes
	/// <summary>
	/// NoError through SuidNotAuthorized take 0 to 5. InsufficientClientPrivileges is set to 15,
	/// and ConfigurationError then follows as 16. Values 6 to 14 have no name.
	/// </summary>
	public enum PrivateDatapathRegistrationStatusCode {
		NoError,
		UnknownSuid,
		SuidDisabled,
		NoResourcesAvailable,
		XrtUserNotAuthorized,
		SuidNotAuthorized,
		InsufficientClientPrivileges = 15,
		ConfigurationError,
		UnknownError = 39321
	} // enum PrivateDatapathRegistrationStatusCode
	/// <summary>
	/// Unknown = 0 is the default; DogReboot is last with 5.
	/// </summary>
	public enum RebootReason {
		Unknown,
		UserInitiatedReboot,
		UserInitiatedShutdown,
		RequiredReboot,
		Error,
		DogReboot
	} // enum RebootReason
	/// <summary>
	/// Unknown = 0; ESN_Registration = 1 and PSN_Registration = 2.
	/// </summary>
	public enum RegistrationType {
		Unknown,
		ESN_Registration,
		PSN_Registration
	} // enum RegistrationType
} // namespace SytaDor.EventLog

namespace SytaDor.Failover {
    /// <summary>
    /// Values are STAND_ALONE = 0, PRIMARY = 1, SECONDARY = 2, Standby = 3, AssocitedFailover = 4
    /// and MultipleFailovers = 5. An unset role therefore reads as STAND_ALONE.
    /// </summary>
    public enum FailoverRole {
        STAND_ALONE,
        PRIMARY,
        SECONDARY,
        Standby,
        AssocitedFailover,
        MultipleFailovers
    }
    /// <summary>
    /// Active = 0 is the default, so an unset state reads as Active rather than Inactive.
    /// </summary>
    public enum FailoverState {
        Active,
        Inactive
    }
} // namespace SytaDor.Failover

namespace SytaDor.Features {
	/// <summary>
	/// Unsupported = 0 is the default; the feature keys run from 1 to 4.
	/// </summary>
	public enum MelderiaFeatureKey {
		Unsupported,
		XrcXrtMoxaSerialNumber,
		XrcMultisite,
		XrtMaxNumOfTalkpaths,
		XrcNumOfFgpsChannels
	} // enum MelderiaFeatureKey
} // namespace SytaDor.Features

namespace SytaDor.Fgps
{
    /// <summary>
    /// The only member is set to 1, so default(FgpsFrameType), which is 0, matches no named member.
    /// </summary>
    public enum FgpsFrameType
    {
        Thirty_Sec = 1
    }

    /// <summary>
    /// Flags combine with bitwise OR. For example, Reallocating | PreemptionNotif is 0x05, and a
    /// test such as (value &amp; CLEAR_AND_RESET) != 0 checks a single bit. None = 0 means no bit
    /// is set.
    /// </summary>
    [System.Flags]
    public enum FgpsHeaderFlag
    {
        None = 0,
        Reallocating = 0x01,
        CLEAR_AND_RESET = 0x02,
        PreemptionNotif = 0x04
    }

    /// <summary>
    /// Column order for the CSV export of FGPS history: NetworkId = 0 through MissedReports = 14.
    /// If the numeric value is used as a column index, reordering the members reorders the columns.
    /// </summary>
    public enum MelderiaFgpsHistDataExportColsCsv
        {
            NetworkId,
            SiteId,
            SuperframeStartDt,
            RepeaterId,
            RepeaterSlot,
            MaxWindowNumber,
            FrameType,
            FrameInterval,
            FrameNumber,
            WindowNumber,
            Suid,
            Flags,
            NumberOfRequests,
            NumberOfResponses,
            MissedReports
        };

    /// <summary>
    /// Bit flags for one FGPS window. For example, RadioInCall | Bsi is 0x2 | 0x8 = 0xA, and
    /// Interference is bit 0x10. Reserved01 to Reserved03 take the remaining bits 0x20 to 0x80, so
    /// the eight flags fill the low byte.
    /// </summary>
    [System.Flags]
    public enum MelderiaFgpsWindowFlags
        {
            None = 0,
            DoNotReport = 0x1,
            RadioInCall = 0x2,
            ReportOverrun = 0x4,
            Bsi = 0x8,
            Interference = 0x10,
            Reserved01 = 0x20,
            Reserved02 = 0x40,
            Reserved03 = 0x80
        };
}  // namespace SytaDor.Fgps

namespace SytaDor.FileXfer {
	/// <summary>
	/// Uses long for bytes sent and total bytes, so progress can be reported for sizes above
	/// int.MaxValue.
	/// </summary>
	public delegate void BytesUploadedHandler(long bytesSent, long totalBytes);
	/// <summary>
	/// Download states: Idle = 0, then WaitingForHeader, Transfering and Done.
	/// </summary>
	public enum FileDownloadState {
		Idle,
		WaitingForHeader,
		Transfering,
		Done
	} // enum FileDownloadState
	public delegate void FileTransferHandler();
	/// <summary>
	/// Uses int for bytes received and file length, unlike BytesUploadedHandler.
	/// </summary>
	public delegate void FileTransferPacketHandler(int bytesRecd, int fileLen);
	/// <summary>
	/// Unset = 0 is the default, so a transfer with no recorded result is not taken as Successful,
	/// which is 1.
	/// </summary>
	public enum FileTransferResult {
		Unset,
		Successful,
		ErrorDisconnect,
		ErrorTimeout
	} // enum FileTransferResult
	/// <summary>
	/// Unlike FileDownloadState, this has no header-wait step: Idle, Transfering, Done.
	/// </summary>
	public enum FileTransferState {
		Idle,
		Transfering,
		Done
	} // enum FileTransferState
	public delegate void OnFileTransferStateHandler(object sender, OnFileTransferStateArgs args);
	/// <summary>
	/// The bool reports whether the transfer succeeded; the sender is typed as MelderiaFileUpload.
	/// </summary>
	public delegate void TransferCompleteHandler(MelderiaFileUpload sender, bool TransferSuccessful);
} // namespace SytaDor.FileXfer

namespace SytaDor.NmLaunchComm {
    /// <summary>
    /// WCF service contract. Only members marked OperationContract are exposed to clients of the
    /// service.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface INmLaunchCommContract
    {
        /// <summary>
        /// With no IsOneWay setting, the operation is request-reply, so the caller waits for the
        /// service to return the NmLaunchParameters.
        /// </summary>
        [System.ServiceModel.OperationContract]
        NmLaunchParameters RequestLaunchParameters();
    }
} // namespace SytaDor.NmLaunchComm

namespace SytaDor.UserRole {

    /// <summary>
    /// Values are ADMIN = 0 through DISPATCHER = 4, so an unset role reads as ADMIN.
    /// </summary>
    public enum UserRolesEnum {
		ADMIN,
        MANAGER,
        ACCOUNTANT,
        MONITOR,
        DISPATCHER
    }
} // SytaDor.UserRole

namespace SytaDor.Util.ComEnum {
  /// <summary>
  /// REJECTED_UR_LOCKED = 0 is the default. ACCEPTED = 3, TRANSFERING = 4 and TRANSFER_COMPLETE =
  /// 5.
  /// </summary>
  public enum BtStatus {
    REJECTED_UR_LOCKED,
    REJECTED_UR_MATCH,
    ERROR,
    ACCEPTED,
    TRANSFERING,
    TRANSFER_COMPLETE
  } // enum BtStatus
  /// <summary>
  /// All values are implicit. Counting down the list gives RadioEnable = 0, LrrpStoreReq = 9,
  /// FileTransferDeliveryUID = 22, Registration = 41 and Reserved5 = 64. The Reserved, PacketDataN
  /// and R placeholder members fill those positions; removing any of them moves every later value
  /// down.
  /// </summary>
  public enum CallRequestTypeEnum {
    RadioEnable,
    RadioDisable,
		GroupCall,
		PrivateCall,
		CallAlert,
		RadioCheck,
		EmergencyCall,
		EmergencyCallUpdate,
		RemoteMonitor,
    LrrpStoreReq,
    LrrpOneTimeReq,
    LrrpUseStoredReq,
    LrrpDefaultAttr,
    LrrpProtoVerReq,
    LrrpStoreUnconfirmedFgps,
    EmergencyLocationUpdate,
    LrrpStoreUnconfirmed,
    LrrpOneTimeReqUnconfirmed,
    LrrpUseStoredReqUnconfirmed,
    LrrpProtolVerReqUnconfirmed,
    LrrpEmergencyLocationUpdateUnconfirmed,
    LrrpFgpsReportCh,
    FileTransferDeliveryUID,
    FileTransferR2,
		CodeplugDeliveryUID,
		FileTransferAllGroup,
		FileTransferR5,
    SiteAllCall,
    MultigroupCall,
    TextInitUID,
		TextInitGID,
		TextInitMGID,
		TextInitSACID,
		TextInitDispatchID,
		TextR1,
		TextDeliveryUID,
		TextDeliveryGID,
		TextDeliveryMGID,
		TextDeliverySACID,
		TextR2,
		TextR3,
		Registration,
		Deregistration,
		NetworkWideAllCall,
		EmergencyAlert,
		EmergencyAlertUpdate,
		PrivatePhoneCall,
		PhoneReserved,
		Reserved3,
		Reserved4,
		PacketData_SuIsTarget_PacketDataCall,
		PacketData_SuIsTarget_UnconfirmedGDC,
		PacketData_SuIsTarget_ConfirmedGDC,
		PacketData4,
		PacketData5,
		PacketData6,
		PacketData_SuIsSource_UnconfirmedGDC,
		PacketData_SuIsSource_ConfirmedGDC,
		PacketData9,
		PacketData10,
		PacketData11,
		PacketData12,
		DataReserved1,
		DataReserved2,
		Reserved5,
		// Call types that the real-time display reports.
		PRIORITY_CALL,
		MAYDAY_CALL,
		EMERGENCY_TALKGROUP_CALL,
		EMERGENCY_MULTISITE_CALL,
		MULTICHANNEL_CALL,
		FORWARDED_MULTICHANNEL_CALL,
		MULTISITE_CALL,
		MULTISITE_FORWARDED_CALL,
		/// <summary>
		/// The RTD_TYPE and APMCALL_TYPE members share this enum with the request types, so one
		/// field of this type can hold either kind.
		/// </summary>
		RTD_TYPE_REPEATER_START,
		RTD_TYPE_REPEATER_STOP,
		RTD_TYPE_CC_TEST,
		APMCALL_TYPE_AUDIO_CALL,
		APMCALL_TYPE_DOWNLOAD,
		APMCALL_TYPE_DTMF_TONE,
		APMCALL_TYPE_USER_UDP,
		APMCALL_TYPE_WIPE_RADIO,
		APMCALL_TYPE_UPLOAD
  } // enum CallRequestTypeEnum
  /// <summary>
  /// XRC = 0, XRI = 1 and XRT = 2; an unset device type reads as XRC.
  /// </summary>
  public enum DeviceTypeEnum {
    XRC,
    XRI,
    XRT
  } // enum DeviceTypeEnum
  /// <summary>
  /// Unset = 0 is the default; the five tests and JavaHeapDumpGen take 1 to 6.
  /// </summary>
  public enum DiagTestType {
    Unset,
    ProcessorUtilizationTest,
    MemoryUtilizationTest,
    DiskSpaceTest,
    FileDescriptorsTest,
    ThreadDeadlockTest,
    JavaHeapDumpGen
  } // enum DiagTestType
  /// <summary>
  /// Values rise from None = 0 through Error and Warning to Debug = 3.
  /// </summary>
  public enum DiagnosticLogLevel {
    None,
    Error,
    Warning,
    Debug
  } // enum DiagnosticLogLevel
} // namespace SytaDor.Util.ComEnum
