/*
 * Business step that reads the account number and PIN captured by the DM1001 and DM1002 dialog
 * components from the shared VXMLData store and logs the lookup with its elapsed time.
 */
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.VXMLModels;
using System;
namespace VXMLApp.Date.MidTiers.Main
{
    class WS1002_GetAccountInfo: BusinessComponent
    {
        public override void ExecuteBusinessLogic()
        {
            string myLine = "WS1002_GetAccountInfo";
          
            int startTimeStamp = Environment.TickCount;

            VXMLData myData = VXMLData.Instance;
            string accountNumber = (string)myData.getComponentData("DM1001", "callerinput");
            string accountPin = (string)myData.getComponentData("DM1002", "callerinput");
            // The PIN is written as **** so its value does not reach the log line.
            myLine = string.Format("{0}(accountNumber={1},accountPin={2})", myLine, accountNumber, "****");
            /*simulating DB or WS call to retrieve account info*/
            string accountName ="Alex Sample";
            double accountBalance = 12.3;

            int timeSpent = Environment.TickCount - startTimeStamp;
            myLine = string.Format("{0}: ==> (account_name{1}, account_balance{2})", myLine, accountName, accountBalance);
            // The log entry starts with the elapsed milliseconds in brackets, e.g.
            // [15]WS1002_GetAccountInfo(accountNumber=...).
            ivrLogger.Debug("[{0}]{1}", timeSpent.ToString(), myLine, null);
           
        }
    }
}
