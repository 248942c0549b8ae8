/*
 * Reads an XML reply into ValidationData; Init must load the stream before Parse queries the
 * document.
 */
using System.IO;
using System.Xml;
using BelvoVex.Model;

namespace BelvoVex
{
    public class XmlParser : IResponseParser
    {
        private XmlDocument xmlDocument;

        public void Init(StreamReader responseStream)
        {
            xmlDocument = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(responseStream);
        }

        public ValidationData Parse()
        {
            ValidationData data = new ValidationData();

            // get email
            XmlNode emailNode = xmlDocument.SelectSingleNode("//email");
            // Each lookup uses //, which takes the first matching element anywhere in the
            // document.
            if (emailNode != null)
            {
                data.Email = emailNode.InnerText;
            }
            else
            {
                // A missing email or status sets Failed, but parsing continues and leaves that
                // field null.
                data.Failed = true;
            }
            // get email status
            XmlNode emailStatusNode = xmlDocument.SelectSingleNode("//isEmailValidated");
            if (emailStatusNode != null)
            {
                data.ValidationCode = emailStatusNode.InnerText;
            }
            else
            {
                data.Failed = true;
            }

            // get license (optional)
            XmlNode licenseNode = xmlDocument.SelectSingleNode("//license");

            // License ends up as the element's text if present, as empty when only the status
            // exists, or null when neither exists.
            if (licenseNode != null)
            {
                data.License = licenseNode.InnerText;
            }
            else if(emailStatusNode != null)
            {
                // There is no license, meaning that the 'isEmailValidated' is false, 
                // therefore the license is unknown.
                data.License = string.Empty;
            }
            
            return data;
        }
    }
}
