/*
 * Reads an XRI event log XML file and turns each recognised event element into an
 * EventLogDisplayItem. Every descendant of the XriEventLog element is matched by name to a record
 * type, which parses itself from the element and supplies the time, type and details shown.
 * Progress is reported after each element through RaiseIndexingEvent, and the loop stops early
 * once the inherited isWorking flag is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using CPFormsControlsLib.EventLogViewer;
using XriConfigurationLib.Logging;
using XriConfigurationLib.Logging.EventLogs;

namespace SollaTra.XRI.Log.EventLog
{
   public class EventLogAdapterXri : EventLogAdapter
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      public EventLogAdapterXri()
      {
      }


      /// <summary>
      /// Does event conversion from the xml file into EventLogRecord and then EventLogDisplayItem.
      /// </summary>
      /// <param name="filePath">Xml path</param>
      /// <param name="isFileError">Output that represent the Xml error status.</param>
      /// <returns>Converted objects in list.</returns>
      protected override List<EventLogDisplayItem> DoDataConversion(string filePath, out bool isFileError)
      {
         // Items are added in document order, and elements with unknown names add nothing.
         List<EventLogDisplayItem> output = new List<EventLogDisplayItem>();
         isFileError = false;

         try
         {
            XDocument xDocument;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // The DTD is skipped and, with no resolver, no external references are fetched while
            // loading.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(filePath, readerSettings))
            {
               xDocument = XDocument.Load(reader);
            }

            //Reading XML for the element: 'XriEventLog'.
            IEnumerable<XElement> records = xDocument.Descendants("XriEventLog").Descendants().Select(record => record);
            
            // Counts every descendant, including nested child elements, so the progress total can
            // exceed the number of displayed items; the query is enumerated again by the loop.
            int count = records.Count();
            int currentIndex = 0;
            
            //Get and convert all the relevant events, through Linq.
            foreach (XElement record in records)
            {
               // An exception from one element skips the rest of its handling, including its
               // progress report, and the loop continues.
               try
               {
                  // Stays null for names not listed below, so those elements only count toward
                  // progress.
                  XriEventLogBaseRecord xriLogBaseRecord = null;
                     if (record.Name == "RebootEvent")
                     {
                        xriLogBaseRecord = new XriEventLogRebootEvent();
                     }
                     else if (record.Name == "BootEvent")
                     {
                        xriLogBaseRecord = new XriEventLogBootEvent();
                     }
                     else if (record.Name == "ConnectionEvent")
                     {
                        xriLogBaseRecord = new XriEventLogConnectionEvent();
                     }
                     else if (record.Name == "CallFailedEvent")
                     {
                        xriLogBaseRecord = new XriEventLogCallFailedEvent();
                     }
                     else if (record.Name == "LoginEvent")
                     {
                        xriLogBaseRecord = new XriEventLogLoginEvent();
                     }
                     else if (record.Name == "ResourceRequestDenied")
                     {
                        xriLogBaseRecord = new XriTrackResourceReqEvent();
                     }
                     else if (record.Name == "SIPConnectionEvent")
                     {
                        xriLogBaseRecord = new XriEventLogSipConnectionEvent();
                     }
                
                  if (xriLogBaseRecord != null)
                  {
                     xriLogBaseRecord.FromChildXmlElement(record);
                     output.Add(new EventLogDisplayItem(xriLogBaseRecord.Time, xriLogBaseRecord.DisplayEventType, xriLogBaseRecord.DisplayDetails));
                  }

                  // For example, with 10 descendants the fourth element processed reports 4 of 10.
                  currentIndex++;
                  RaiseIndexingEvent(currentIndex, count);

                  // Checked after each element, so cancellation takes effect only after the
                  // current element is reported.
                  if (isWorking == false)
                     break;

               }
               catch (Exception)
               {
               }
            }
         }
         catch (Exception)
         {
            // Only failures outside the per-element handling, such as a missing or malformed file,
            // reach here, and the returned list is then empty.
            isFileError = true;
         }

         return output;
      }
   }
}
