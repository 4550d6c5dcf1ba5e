using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;
using SytaDor.Util;

namespace SytaDor.AlertsAlarms
{
    ///<summary>
    ///    Fault Notification group is the data structure that holds the data to 
    ///    send email notification.  It holds data for emailing that contain from email
    ///    address, email recipients, email title.
    ///    Revision history:
    ///    Version 4 -- Removed SnmpTrap content.
    ///    Version 3 --  Updated AlarmsAlerts containers to store enum flags rather the C styled index enums. 
    ///    (ie alarmsContainer.SetFlag( AlarmTypes.Local.GpsFailed ) )
    ///    Version 2 -- Added support for containers.
    ///    Version 1 -- Initial version using TLV format.
    ///</summary>
    public class MelderiaFaultNotificationGroup
    {
        ///<summary>
        ///Version 4 -- Removed SnmpTrap content.
        ///</summary>
        public const int FAULT_NOTIFICATION_VERSION = 4;

        /// <summary>
        /// Character used for separation of email addresses
        /// </summary>
        public const char EMAIL_ADDR_SEPARATION_CHAR = ';';

        /// <summary>
        /// Indicates the title of the notification
        /// </summary>
        protected string title = "";

        //Email target/sender and receiver.
        /// <summary> 
        /// Indicates the email address of sender indicated in the email
        /// </summary>
        protected string emailFromAddress = "";                
        /// <summary>
        /// Email address of the recepient(s) seperated by ";"
        /// Send multiple recepients.
        /// </summary>
        protected string emailRecipients = "";
        /// <summary>
        /// Email subject prefix.
        /// </summary>
        protected string emailSubjectPrefix = "";

        /// <summary>  
        /// Container for Local or site wide alerts
        /// </summary>
        protected MelderiaAlarmsAlertsContainer triggers = new MelderiaAlarmsAlertsContainer();

        /// <summary>
        /// New groups start disabled. IsEnabled is not part of Equals or GetHashCode, so two groups
        /// that differ only here compare equal.
        /// </summary>
        protected bool isEnabled = false;

        /// <summary>
        /// Localized names are keyed by alert number. Like IsEnabled, they take no part in equality
        /// or hashing.
        /// </summary>
        protected Dictionary<int, string> LocalizedAlertNamesDict = new Dictionary<int, string>();

        /// <summary>
        /// Title field for a FaultNotification group.
        /// 
        /// For use when show lists of alert notifications.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }


        /// <summary>
        /// Email Notification group: the email address to be used as the sender.
        /// </summary>
        public string FromAddress
        {
            get { return emailFromAddress; }
            set { emailFromAddress = value; }
        }

        /// <summary>
        /// With no recipients the split gives one empty entry, not an empty array. A trailing ';'
        /// also adds an empty entry at the end.
        /// </summary>
        public string[] EmailRecipientsArr
        {
            // Splits the raw string on every ';' with no trimming, so "a;b;" gives "a", "b" and
            // "".
            get { return emailRecipients.Split(EMAIL_ADDR_SEPARATION_CHAR); }
        }
        /// <summary>
        /// Email Notification group: the email address or addresses to be sent to.
        /// If this is a string of more than one email, it should be formatted as an 
        /// array using the semi-colon (';') separation character.
        /// </summary>
        public string EmailRecipients
        {
            get { return emailRecipients; }
            set { emailRecipients = value; }
        }

        /// <summary>
        /// Email Notification group: should contain a snippet of HTML body text to 
        /// use as the subject for emails (i.e. an asterisk).
        /// </summary>
        public string EmailSubjectPrefix
        {
            get { return emailSubjectPrefix; }
            set { emailSubjectPrefix = value; }
        }

        /// <summary>
        /// Containers of alarms used to holds the local and site wide alarm types. 
        /// </summary>
        public MelderiaAlarmsAlertsContainer Triggers
        {
            get { return triggers; }
            set { triggers = value; }
        }

        /// <summary>
        /// Indicates if the fault notification group is enabled for this system
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public Dictionary<int, string> LocalizedAlertNames
        {
            get { return LocalizedAlertNamesDict; }
            set { LocalizedAlertNamesDict = value; }
        }

        /// <summary>
        /// The template depends on the running application type, not on this group, so the same
        /// group gives a different subject in the XRC client.
        /// </summary>
        public string EmailSubjectTemplate
        {
            get
            {
                string title = string.Empty;
                if ( AppIdentifier.Instance.AppType == AppIdentifier.AppTypes.XRC_CLIENT )
                {
                    title = Translator.Lang.GetString( "@MelderiaAlertNotificationGroup_XRCTemplate" );
                }
                else
                {
                    title = Translator.Lang.GetString( "@MelderiaAlertNotificationGroup_XRTTemplate" );
                }
                return title;
            }
        }

        /// <summary>
        /// Used to display the MelderiaAlertNotificationGroup on the user interface.
        /// Title is the name of the MelderiaAlertNotificationGroup.
        /// </summary>
        /// <returns>Title</returns>
        public override string ToString()
        {
            // The title is what lists show for the group, so groups with equal titles look the
            // same there.
            return title;
        }
        public override bool Equals( object obj )
        {
            bool isEqual = false;
            MelderiaFaultNotificationGroup testSubject = obj as MelderiaFaultNotificationGroup;
            // A non-group or null object becomes null here, and the typed overload treats that as
            // unequal.
            isEqual = Equals( testSubject );

            return isEqual;
        }

        /// <summary>
        /// Compares title, sender, recipients, subject prefix and triggers, in that order.
        /// Comparisons are ordinal and case-sensitive. A null field on this side throws rather than
        /// returning false.
        /// </summary>
        public bool Equals( MelderiaFaultNotificationGroup notification )
        {
            bool isEqual = false;
            if ( notification != null )
            {
                if ( title.Equals( notification.Title ) )
                {
                    if ( emailFromAddress.Equals( notification.FromAddress ) )
                    {
                        if ( emailRecipients.Equals( notification.EmailRecipients ) )
                        {
                            if ( EmailSubjectPrefix.Equals( notification.EmailSubjectPrefix ) )
                            {
                                if ( Triggers.Equals( notification.Triggers ) )
                                {
                                    isEqual = true;
                                }
                            }
                        }
                    }
                }
            }
            return isEqual;
        }

        /// <summary>
        /// Generate a 32 bit value that attempts to uniquely identify this instance of a
        /// MelderiaFaultNotificationGroup based on its properities.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from the same fields Equals compares, so equal groups hash the
            // same.
            StringBuilder groupValues = new StringBuilder();

            //Add names in - they should not be null
            groupValues.Append( title );
            groupValues.Append( emailFromAddress );
            groupValues.Append( emailRecipients );
            groupValues.Append( emailSubjectPrefix );
            // Appends the triggers' ToString(), so the hash follows trigger contents only as far
            // as that text reflects them.
            groupValues.Append( triggers );

            // The fields are joined with no separator, so moving text from one field to the next
            // gives the same hash. Equals still tells such groups apart.
            return groupValues.ToString().GetHashCode();
        }
    }
}
