/*
 * Turns a schema object into XML for the FURS requests, serialized as type T. The fu prefix is
 * bound to the FURS namespace, and the XML declaration is left out so the text can be embedded in
 * a larger message.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FUSSoap.Shema
{
	[SerializableAttribute()]
	public class EntityBase<T>
	{
		// Zapis objekta kot XML s predpono fu za http://www.fu.gov.si/
		public virtual string Serialize()
		{
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add("fu", "http://www.fu.gov.si/");
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (StringWriter sw = new StringWriter())
			using (XmlWriter xw = XmlWriter.Create(sw, settings))
			{
				new XmlSerializer(typeof(T)).Serialize(xw, this, ns);
				xw.Flush();
				return sw.ToString();
			}
		}
	}
}
