// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.Text;
using SytaDor;
using SytaDor.AlertsAlarms;
using SytaDor.smtp;
using SytaDor.UserRole;

namespace ControllerStandIn
{
    /// <summary>
    /// Controller faults (cleared one by one), the fault notification groups and the SMTP
    /// settings: kept as the program stores them and returned on the next read. A Monitor may read
    /// but not change them. The notification test sends no mail: it reports what the stored SMTP
    /// settings and the group would give.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraAlertClearRequest request)
        {
            if (State.UserRole == UserRolesEnum.MONITOR)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            State.ControllerFaults.SetFlag(request.FaultIndex, false);
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraAlertNotificationsRequest request)
        {
            AlertFaultNotificationsResponse response = new AlertFaultNotificationsResponse();
            response.FaultNotificationList.AddRange(State.FaultNotifications);
            return response;
        }

        private MelderiaNetMsg Handle(Session session, CyritraAlertNotificationsStore request)
        {
            if (State.UserRole == UserRolesEnum.MONITOR)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            State.FaultNotifications = new List<MelderiaFaultNotificationGroup>(request.FaultNotificationList);
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraAlertNotificationTestRequest request)
        {
            MelderiaSmtpSettings smtp = State.SmtpSettings;
            MelderiaFaultNotificationGroup group = request.FaultNotificationGroup;
            StringBuilder log = new StringBuilder();
            MelderiaSmtpFailureTypes failure = MelderiaSmtpFailureTypes.None;
            if (smtp.SmtpHostName.Length == 0)
            {
                failure = MelderiaSmtpFailureTypes.ConnectionFailed;
                log.AppendLine("No SMTP server is set.");
            }
            else
            {
                log.AppendFormat("Connected to {0}:{1}{2}.", smtp.SmtpHostName, smtp.SmtpPort,
                    smtp.IsSslConnection ? " (SSL)" : smtp.IsTslConnection ? " (TLS)" : "").AppendLine();
                if (smtp.SmtpAuthRequired && smtp.SmtpAuthUsername.Length == 0)
                {
                    failure = MelderiaSmtpFailureTypes.AuthenticationFailed;
                    log.AppendLine("The server asks for a login and no user is set.");
                }
                else if (group == null || group.EmailRecipients.Length == 0)
                {
                    failure = MelderiaSmtpFailureTypes.SendFailed;
                    log.AppendLine("The notification has no recipients.");
                }
                else
                {
                    log.AppendFormat("Test message \"{0}\" from {1} to {2}.", group.Title, group.FromAddress, group.EmailRecipients).AppendLine();
                }
            }
            return new CyritraAlertNotificationTestResponse { FailureType = failure, EmailLog = log.ToString() };
        }

        private MelderiaNetMsg Handle(Session session, CyritraSmtpSettingsRequest request)
        {
            return new CyritraSmtpSettingsResponse { SmtpSettings = State.SmtpSettings };
        }

        private MelderiaNetMsg Handle(Session session, CyritraSmtpSettingsStore request)
        {
            if (State.UserRole == UserRolesEnum.MONITOR)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            State.SmtpSettings = request.SmtpSettings;
            return new CyritraAck();
        }
    }
}
