/*
 * Holds query-string templates for two sets of server endpoints, the "/iface" set and the "/epws"
 * V8 set, and turns the server's replies into tables. The templates carry string.Format
 * placeholders, and the "Session" and "Credentials" variants append extra placeholders to a base
 * template. The V8 interpreters read a SOAP XDocument through a namespace manager that maps the S
 * and ns2 prefixes. The other interpreters take the raw reply string, which may be XML or
 * tab-separated text with #-prefixed status lines. The tuple-returning interpreters give (result,
 * DataSet, error), where result starts as "Unknown"; both study-info interpreters build "series"
 * and "images" tables and fill display_order through uIDtoInt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;
using System.Data;
using System.Text.RegularExpressions;

namespace CommonLib
{
    public class PACSHelper
    {
        public static string LoginURL { get { return "/iface/loginUser.jsp?cUser={0}&cClientIP={1}"; } }
        public static string StudyInfoURL { get { return "/iface/studyInfo.jsp?cStudy={0}&cFormat=xml"; } }
        /// <summary>
        /// The session placeholder takes the next free index after the base template's, so here {0}
        /// is the study and {1} the session id.
        /// </summary>
        public static string StudyInfoURLSession { get { return StudyInfoURL + "&sessionid={1}"; } }
        public static string ImageFrameURL { get { return "/iface/frame.jsp?cObj={0}&cStudy={1}&cSize={2}&cMode=w&cFrame={3}"; } }
        /// <summary>
        /// Placeholders are {0} object, {1} study, {2} size, {3} frame and {4} session id; cMode is
        /// fixed to w.
        /// </summary>
        public static string ImageFrameURLSession { get { return ImageFrameURL + "&sessionid={4}"; } }
        public static string ReportDataURL { get { return "/iface/report.jsp?cStudy={0}"; } }
        public static string ReportDataURLSession { get { return ReportDataURL + "&sessionid={1}"; } }
        /// <summary>
        /// Filters on {0} (qf_PAID) and {1} (qf_ACCN) and asks only for the SYUI field, so the
        /// session variant puts the session id at {2}.
        /// </summary>
        public static string WorklistURL { get { return "/iface/worklist.jsp?cFields=SYUI&qf_PAID={0}&qf_ACCN={1}"; } }
        public static string WorklistURLSession { get { return WorklistURL + "&sessionid={2}"; } }
        
        /// <summary>
        /// Only {0} and {3} are used, but string.Format throws FormatException unless at least four
        /// arguments are given; {1} and {2} are ignored. V8LaunchViewer below follows the same
        /// rule.
        /// </summary>
        public static string LaunchViewer { get { return "/iface/getpbs.jsp?SYUI={0}&sessionid={3}"; } }
        public static string LaunchWebViewer { get { return "/iface/webViewer.jsp?SYUI={0}&cSeries={1}&cImageNumber={2}&sessionid={3}"; } }
        public static string LaunchWebViewerStudy { get { return "/iface/webViewer.jsp?SYUI={0}&sessionid={1}"; } }

        private static string UserOperationURL { get { return "/iface/operUser.jsp?cUser={0}"; } }
        /// <summary>
        /// {0} is the operating user, {1} the new name (with "_p" appended), {2} the password and
        /// {3} the group; rights are fixed to O, and the password is set never to expire and not to
        /// require a change at first login.
        /// </summary>
        public static string CreateUserURL { get { return UserOperationURL + "&qe_UNAM={1}_p&qe_UPWD={2}&qe_UGRP={3}&qe_URGT=O&cOper=new&cPWExpMode=never&cPWChangeFirst=false"; } }
        /// <summary>
        /// {0} is the user and {1} the new password.
        /// </summary>
        public static string UpdateUserURL { get { return UserOperationURL + "&qe_UPWD={1}&cOper=update"; } }

        public static string V8LoginURL { get { return "/epws/loginUser.jsp?User={0}&ClientIP={1}"; } }
        public static string V8StudyInfoURL { get { return "/epws/studyInfo.jsp?cStudy={0}&cFormat=xml"; } }
        /// <summary>
        /// This builds on V8StudyInfoURL, so the resulting path is the "/epws" one.
        /// </summary>
        public static string V8StudyInfoURLSession { get { return V8StudyInfoURL + "&sessionid={1}"; } }
        public static string V8ImageFrameURL { get { return "/epws/getFrame.epw?Object={0}&Study={1}&Size={2}&Mode=w&Frame={3}"; } }
        /// <summary>
        /// Appends {4} user id and {5} password after the four frame placeholders of
        /// V8ImageFrameURL.
        /// </summary>
        public static string V8ImageFrameURLCredentials { get { return V8ImageFrameURL + "&userid={4}&passwd={5}"; } }


        /// <summary>
        /// The session placeholder is {6}, so string.Format needs seven arguments here; {4} and {5}
        /// appear nowhere in this template and are ignored.
        /// </summary>
        public static string V8ImageFrameURLSession { get { return V8ImageFrameURL + "&sessionid={6}"; } }
        public static string V8ReportDataURL { get { return "/epws/report.jsp?cStudy={0}"; } }
        public static string V8ReportDataURLSession { get { return V8ReportDataURL + "&sessionid={1}"; } }
        /// <summary>
        /// Unlike WorklistURL, the column is chosen with Colid=Study rather than cFields.
        /// </summary>
        public static string V8WorklistURL { get { return "/epws/worklist.jsp?Colid=Study&qf_PAID={0}&qf_ACCN={1}"; } }
        /// <summary>
        /// This builds on V8WorklistURL, so it yields the "/epws" path with the Colid column.
        /// </summary>
        public static string V8WorklistURLSession { get { return V8WorklistURL + "&sessionid={2}"; } }
        public static string V8LaunchViewer { get { return "/epws/openViewer.epw?Study={0}&sessionid={3}"; } }
        public static string V8LaunchWebViewer { get { return "/epws/openWebViewer.epw?Study={0}&Series={1}&ImageNumber={2}&sessionid={3}"; } }
        public static string V8LaunchWebViewerStudy { get { return "/epws/openWebViewer.epw?Study={0}&sessionid={1}"; } }

        private static string V8UserOperationURL { get { return "/epws/operUser.jsp?cUser={0}"; } }
        /// <summary>
        /// Spelled out in full instead of building on V8UserOperationURL; it uses the User,
        /// Password and Groups parameter names with the same {0}–{3} meaning as CreateUserURL.
        /// </summary>
        public static string V8CreateUserURL { get { return "/epws/operUser.jsp?User={0}&qe_UNAM={1}_p&Password={2}&Groups={3}&qe_URGT=O&cOper=new&cPWExpMode=never&cPWChangeFirst=false"; } }
        /// <summary>
        /// Builds on V8UserOperationURL, which still uses the cUser parameter name, then adds {1}
        /// as the new password.
        /// </summary>
        public static string V8UpdateUserURL { get { return V8UserOperationURL + "&Password={1}&cOper=update"; } }


        /// <summary>
        /// Searches the whole document, and it resolves only with a namespace manager that maps the
        /// ns2 prefix, as InterpretV8PACSResponse sets up.
        /// </summary>
        public static string V8PACSSessionElementXPathExpression = "//ns2:Session";

        /// <summary>
        /// Reads a V8 SOAP reply into one table named aTableName (or "Table" when null). A login
        /// reply yields a single "Data" row holding the session value. Any other reply yields one
        /// row per Record, with its Field elements matched by Colid to the requested columns.
        /// </summary>
        public static Tuple<string, DataSet, string> InterpretV8PACSResponse(XDocument aXMLResponse, string aTableName, params string[] aColumns)
        {
            string result = "Unknown";
            string aError = null;

            DataSet ds = new DataSet();
            Tuple<string, DataSet, string> returnVal = null; ;
            // The tuple is built in finally so it reflects whatever was parsed so far, but an
            // exception still propagates, and then the caller gets no tuple.
            try
            {
                XmlNamespaceManager mgr = new XmlNamespaceManager(new NameTable());
                mgr.AddNamespace("S", "http://schemas.xmlsoap.org/soap/envelope/");
                mgr.AddNamespace("ns2", "http://iface.jalrevel.com/Types");

                if (aTableName == null)
                    aTableName = "Table";

                ds.Tables.Add(aTableName);
                // A null column list is allowed here; the table then starts with no columns.
                if (aColumns != null)
                {
                    foreach (string column in aColumns)
                        ds.Tables[aTableName].Columns.Add(column);
                }


                // The first node inside the SOAP Body is the operation's response element, and the
                // later searches start from it; a reply without a Body throws
                // NullReferenceException.
                XNode xrsp = aXMLResponse.XPathSelectElement("//S:Body", mgr).FirstNode;


                // A "//" path searches from the document root even when called on xrsp, so an
                // Errors element anywhere in the reply is picked up.
                XNode xerrors = xrsp.XPathSelectElement("//ns2:Errors", mgr);
                if (xerrors != null)
                    aError = ((XElement)xerrors).Value;
                // The Result element is required: if it is missing, reading Value throws
                // NullReferenceException.
                result = ((XElement)xrsp.XPathSelectElement(".//ns2:Result", mgr)).Value;

                if (result.ToUpper() == "OK")
                {
                    // The response element's local name is compared case-insensitively to tell a
                    // login reply from a data reply.
                    if (((XElement)xrsp).Name.LocalName.ToLower() == "loginuserresponse")
                    {
                        var session = aXMLResponse.XPathSelectElement(V8PACSSessionElementXPathExpression, mgr);
                        ds.Tables[aTableName].Columns.Add("Data");
                        DataRow dr = ds.Tables[aTableName].NewRow();
                        // Occurrences of "_%26_" are replaced with "&" before the value is stored.
                        dr["Data"] = ((XElement)session).Value.Replace("_%26_", "&");

                        ds.Tables[aTableName].Rows.Add(dr);

                    }
                    else
                    {
                        // Records are looked for under Data first and under StudyData otherwise;
                        // if neither exists, the table stays empty.
                        XNode xrows = xrsp.XPathSelectElement(".//ns2:Data", mgr);
                        if (xrows == null)
                        {
                            xrows = xrsp.XPathSelectElement(".//ns2:StudyData", mgr);
                        }
                        if (xrows != null)
                        {

                            // Each Record gives exactly one row, even if none of its fields match
                            // a column, in which case the row holds only DBNull values.
                            foreach (XElement row in xrows.XPathSelectElements(".//ns2:Record", mgr).Select(xml => xml).ToList())
                            {
                                DataRow dr = ds.Tables[aTableName].NewRow();


                                foreach (XElement field in row.XPathSelectElements(".//ns2:Field", mgr).Select(xml => xml).ToList())
                                {
                                    string key = ((XElement)field.XPathSelectElement(".//ns2:Colid", mgr)).Value;
                                    string value = ((XElement)field.XPathSelectElement(".//ns2:Value", mgr)).Value;
                                    // Only fields whose Colid names an existing column are kept;
                                    // the rest are skipped.
                                    if (!ds.Tables[aTableName].Columns.Contains(key))
                                    {
                                        // A SYUI field is written into a SUID column, so the
                                        // caller must request "SUID"; otherwise the DataRow
                                        // indexer throws ArgumentException.
                                        if (key == "SYUI")
                                        {
                                            dr["SUID"] = value;
                                        }
                                        continue;
                                    }

                                    dr[key] = value;
                                }


                                ds.Tables[aTableName].Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            finally
            {
                returnVal = new Tuple<string, DataSet, string>(result, ds, aError);
            }
            return returnVal;
        }



        /// <summary>
        /// Parses a reply from the "/iface" endpoints. An XML reply gives one row per series that
        /// has images. A text reply gives tab-separated rows, followed by "#RESULT:" and "#ERROR:"
        /// lines. A text reply with no table falls back to a single trailing value.
        /// </summary>
        public static Tuple<string, DataSet, string> InterpretPACSResponse(string aResponse, string aTableName, params string[] aColumns)
        {
            string result = "Unknown";
            string aError = null;

            DataSet ds = new DataSet();
            Tuple<string, DataSet, string> returnVal = null; ;
            try
            {
                if (aTableName == null)
                    aTableName = "Table";
                ds.Tables.Add(aTableName);
                // aColumns must not be null here, because the foreach throws on a null array;
                // calling with no column arguments gives an empty array instead.
                foreach (string column in aColumns)
                    ds.Tables[aTableName].Columns.Add(column);

                XDocument xrsp = null;
                bool isXML = false;
                // Text is treated as XML only if it is wrapped in angle brackets and parses; a
                // parse failure is swallowed, so the text path below handles it.
                if (aResponse.Trim().StartsWith("<") && aResponse.Trim().EndsWith(">"))
                {
                    try
                    {

                        xrsp = XDocument.Parse(aResponse);
                        isXML = true;
                    }
                    catch { };
                }
                if (isXML && xrsp != null)
                {
                    XElement xerror;

                    // Only top-level siblings after the document's first node are checked for an
                    // error element, not nested elements.
                    xerror = xrsp.FirstNode.ElementsAfterSelf("error").FirstOrDefault();
                    if (xerror == null)
                    {
                        result = "OK";

                        var studies = xrsp.Descendants("study").Select(xml => xml).ToList();
                        foreach (XElement study in studies)
                        {

                            // Only series with at least one objects/image child become rows.
                            var series = study.Descendants("series").Where(xml2 => xml2.Elements("objects").Elements("image").Any()).ToList();
                            foreach (XElement s in series)
                            {
                                DataRow dr = null;
                                // The row is created when the first requested child element is
                                // found, so a series with none of the requested elements adds no
                                // row.
                                foreach (string key in aColumns)
                                {
                                    XElement col = s.Elements(key).FirstOrDefault();
                                    if (col != null)
                                    {
                                        if (dr == null)
                                        {
                                            dr = ds.Tables[aTableName].NewRow();
                                            // study_uid is filled from the enclosing study's uid
                                            // element when that column was requested; a study with
                                            // no uid then throws NullReferenceException.
                                            if (ds.Tables[aTableName].Columns.Contains("study_uid"))
                                            {
                                                var temp = study.Elements("uid").FirstOrDefault();
                                                dr["study_uid"] = temp.Value;
                                            }
                                        }
                                        dr[key] = col.Value;
                                    }
                                }
                                if (dr != null)
                                    ds.Tables[aTableName].Rows.Add(dr);
                            }
                        }
                    }
                    else
                    {
                        result = "FAILED";
                        aError = xerror.Value;
                    }

                }
                else
                {
                    string[] rows = aResponse.Split('\n');
                    string first = "#";
                    int cnt = 0;
                    // Skips leading comment and blank lines, but stops on a "#RESULT:" line so the
                    // result scan below can read it.
                    while ((first.StartsWith("#") || string.IsNullOrWhiteSpace(first)) && cnt < rows.Length && !first.StartsWith("#RESULT:"))
                    {
                        first = rows[cnt++];
                    }
                    // Data lines run until the next comment, blank or "#RESULT:" line.
                    while (!(first.StartsWith("#") || string.IsNullOrWhiteSpace(first) || cnt >= rows.Length || first.StartsWith("#RESULT:")))
                    {
                        string[] cols = first.Split('\t');
                        if (ds.Tables[0].Columns.Count == 0)
                        {
                            for (int xx = 0; xx < cols.Length; xx++)
                                ds.Tables[aTableName].Columns.Add("Column" + xx.ToString());
                        }
                        // Every data line must split into exactly as many values as requested
                        // columns; for example, three tab-separated values against two columns
                        // throws and ends the parse.
                        if (cols.Length != aColumns.Length)
                        {
                            throw new Exception(string.Format("Expected number of columns does not match.  Expected : {0}, found {1}", aColumns.Length, cols.Length));
                        }
                        DataRow dr = ds.Tables[aTableName].NewRow();
                        for (int xx = 0; xx < aColumns.Length; xx++)
                        {
                            // Values are copied by position, not by name.
                            dr[xx] = cols[xx];
                        }
                        ds.Tables[aTableName].Rows.Add(dr);
                        first = rows[cnt++];
                    }
                    // The result is the text after "#RESULT: ", which is nine characters including
                    // the space, so "#RESULT: OK" gives "OK".
                    while (cnt < rows.Length)
                    {
                        if (first.StartsWith("#RESULT:"))
                        {
                            result = first.Substring("#RESULT: ".Length);
                            break;
                        }
                        first = rows[cnt++];
                    }
                    // Scanning continues from where the result was found, so only an "#ERROR:"
                    // line at or after the "#RESULT:" line is read.
                    while (cnt < rows.Length)
                    {
                        if (first.StartsWith("#ERROR:"))
                        {
                            aError = first.Substring("#ERROR: ".Length);
                            break;
                        }
                        first = rows[cnt++];
                    }
                    // When there is no table, the last non-blank, non-comment line becomes a
                    // single "Data" value. For example, "#RESULT: OK\n#ERROR: \nabc123" gives
                    // result "OK", error "" and Data "abc123".
                    if (result.ToUpper() == "OK" && ds.Tables[aTableName].Columns.Count <= 0)
                    {
                        cnt = rows.Length - 1;
                        // The backward scan stops before index 0, so the first line is never used
                        // as the value.
                        while (cnt > 0)
                        {
                            if (rows[cnt].Trim() != "" && rows[cnt].Trim()[0] != '#')
                            {
                                ds.Tables[aTableName].Columns.Add("Data");
                                DataRow dr = ds.Tables[aTableName].NewRow();
                                dr["Data"] = rows[cnt].Trim();
                                ds.Tables[aTableName].Rows.Add(dr);
                                break;
                            }
                            cnt--;
                        }
                    }
                    else
                    {
                        // With requested columns but no rows, the last data line is read as
                        // "key\tvalue"; if the key is one of aColumns, the value goes into the
                        // first column. For example, "SYUI\t1.2.3" gives "1.2.3".
                        if (result.ToUpper() == "OK" && ds.Tables[aTableName].Columns.Count > 0 && ds.Tables[aTableName].Rows.Count  <= 0 && !aResponse.Contains("Begin_Table's_Content")) //This is a master detail linked request
                        {
                            cnt = rows.Length - 1;
                            while (cnt > 0)
                            {
                                if (rows[cnt].Trim() != "" && rows[cnt].Trim()[0] != '#')
                                {
                                    string[] cols = rows[cnt].Trim().Split('\t');
                                    if (!aColumns.Contains(cols[0].Trim()))
                                    { 
                                        break;
                                    }
                                    DataRow dr = ds.Tables[aTableName].NewRow();
                                    dr[0] = cols[1];
                                    ds.Tables[aTableName].Rows.Add(dr);
                                    break;
                                }
                                cnt--;
                            }

                        }
                    }
                }
            }
            finally
            {
                returnVal = new Tuple<string, DataSet, string>(result, ds, aError);
            }
            return returnVal;
        }


        /// <summary>
        /// Builds typed "series" and "images" tables from the first Study in a V8 SOAP reply.
        /// Images are kept only if they have a non-blank SopClass, and a series is added only when
        /// it has at least one such image. There is no try/finally, so a parse error propagates.
        /// </summary>
        public static Tuple<string, DataSet, string> InterpretV8PACSStudyInfoResponse(XDocument aXMLResponse)
        {
            // The column names match InterpretPACSStudyInfoResponse, so both interpreters give
            // tables of the same shape.
            string[] seriescols = { "study_uid", "uid", "number", "modality", "datetime", "description", "display_order" };
            string[] imagecols = { "series_uid", "uid", "number", "frames", "cols", "rows", "display_order" };
            XmlNamespaceManager mgr = new XmlNamespaceManager(new NameTable());
            mgr.AddNamespace("S", "http://schemas.xmlsoap.org/soap/envelope/");
            mgr.AddNamespace("ns2", "http://iface.jalrevel.com/Types");

            string result = "Unknown";
            string aError = null;

            DataSet ds = new DataSet();
            ds.Tables.Add("series");
            foreach (string col in seriescols)
            {
                Type ColType = typeof(string);
                if (col == "display_order")
                    ColType = typeof(int);
                ds.Tables["series"].Columns.Add(col, ColType);
            }
            ds.Tables.Add("images");
            foreach (string col in imagecols)
            {
                Type ColType = typeof(string);
                if (col == "number" || col == "frames" || col == "cols" || col == "rows" || col == "display_order")
                    ColType = typeof(int);
                ds.Tables["images"].Columns.Add(col, ColType);
            }

            // Called on the document, ".//" searches every descendant, just as "//" does.
            XNode xrsp = aXMLResponse.XPathSelectElement(".//S:Body", mgr).FirstNode;

            result = ((XElement)xrsp.XPathSelectElement(".//ns2:Result", mgr)).Value;
            if (result.ToUpper() == "OK")
            {

                // Only the first Study element is read, and its Uid becomes study_uid on every
                // series row.
                XNode xst = xrsp.XPathSelectElement(".//ns2:Study", mgr);
                string studyuid = ((XElement)xrsp.XPathSelectElement(".//ns2:Study/ns2:Uid", mgr)).Value;
                // Series are taken only as direct Dicom/Series children of that Study.
                foreach (XElement xserie in xst.XPathSelectElements("ns2:Dicom/ns2:Series", mgr).Select(xml => xml).ToList())
                {
                    // ".//ns2:Uid" returns the first Uid descendant in document order.
                    string serieuid = ((XElement)xserie.XPathSelectElement(".//ns2:Uid", mgr)).Value;

                    int imagecount = 0;
                    foreach (XElement ximg in xserie.XPathSelectElements(".//ns2:Objects/ns2:Image", mgr).Select(xml => xml).ToList())
                    {
                        string imguid = ((XElement)ximg.XPathSelectElement(".//ns2:Uid", mgr)).Value;
                        // ".//" here searches only this image, so this looks at this image's
                        // SopClass; an image without one is skipped.
                        if (!string.IsNullOrWhiteSpace((string)ximg.XPathSelectElement(".//ns2:SopClass", mgr)))
                        {
                            DataRow dr = ds.Tables["images"].NewRow();
                            dr["series_uid"] = serieuid;
                            dr["uid"] = imguid;
                            // int.Parse throws FormatException on a non-numeric value, and a
                            // missing element throws NullReferenceException; either ends the whole
                            // call.
                            int number = int.Parse(((XElement)ximg.XPathSelectElement(".//ns2:Number", mgr)).Value);
                            dr["number"] = number;
                            int frames = int.Parse(((XElement)ximg.XPathSelectElement(".//ns2:Frames", mgr)).Value);
                            dr["frames"] = frames;
                            int cols = int.Parse(((XElement)ximg.XPathSelectElement(".//ns2:Cols", mgr)).Value);
                            dr["cols"] = cols;
                            int rows = int.Parse(((XElement)ximg.XPathSelectElement(".//ns2:Rows", mgr)).Value);
                            dr["rows"] = rows;

                            ds.Tables["images"].Rows.Add(dr);
                            imagecount++;
                        }
                    }

                    // The series row is added after its images and only if imagecount is above
                    // zero, so an image row can exist only for a series listed in the series
                    // table.
                    if (imagecount > 0)
                    {
                        DataRow dr = ds.Tables["series"].NewRow();
                        dr["study_uid"] = studyuid;
                        dr["uid"] = serieuid;
                        int snum = int.Parse(((XElement)xserie.XPathSelectElement(".//ns2:Number", mgr)).Value);
                        dr["number"] = snum;
                        string smod = ((XElement)xserie.XPathSelectElement(".//ns2:Modality", mgr)).Value;
                        dr["modality"] = smod;
                        string sdt = ((XElement)xserie.XPathSelectElement(".//ns2:Datetime", mgr)).Value;
                        dr["datetime"] = sdt;
                        // Occurrences of "_%26_" in the description are replaced with "&".
                        string sdesc = ((XElement)xserie.XPathSelectElement(".//ns2:Description", mgr)).Value.Replace("_%26_", "&");
                        dr["description"] = sdesc;
                        dr["display_order"] = uIDtoInt(serieuid);
                        ds.Tables["series"].Rows.Add(dr);
                    }
                }

            }

            // Errors are read whatever the result was, and from anywhere in the document.
            var xerror = xrsp.XPathSelectElement("//ns2:Errors", mgr);
            if (xerror != null)
                aError = ((XElement)xerror).Value;

            return new Tuple<string, DataSet, string>(result, ds, aError);
        }

        public static List<string> InterpretPACSReportResponse(string aResponse)
        {
            return null;
        }

        /// <summary>
        /// Parses the XML study-info reply from the "/iface" endpoints into the same typed series
        /// and images tables. Each series that has objects/image children becomes a row. Its images
        /// become rows unless they carry a doctype child.
        /// </summary>
        public static Tuple<string, DataSet, string> InterpretPACSStudyInfoResponse(string aResponse)
        {
            string[] seriescols = { "study_uid", "uid", "number", "modality", "datetime", "description", "display_order" };
            string[] imagecols = { "series_uid", "uid", "number", "frames", "cols", "rows", "display_order" };

            string result = "Unknown";
            string aError = null;

            DataSet ds = new DataSet();
            ds.Tables.Add("series");
            foreach (string col in seriescols)
            {
                Type ColType = typeof(string);
                if (col == "display_order")
                    ColType = typeof(int);
                ds.Tables["series"].Columns.Add(col, ColType);
            }
            ds.Tables.Add("images");
            foreach (string col in imagecols)
            {
                Type ColType = typeof(string);
                if (col == "number" || col == "frames" || col == "cols" || col == "rows" || col == "display_order")
                    ColType = typeof(int);
                ds.Tables["images"].Columns.Add(col, ColType);
            }

            Tuple<string, DataSet, string> returnVal = null;
            try
            {
                XDocument xvrsp = null;
                // Any parse failure is rethrown with a fixed message; the finally below still
                // runs, but the exception reaches the caller.
                try
                {
                    xvrsp = XDocument.Parse(aResponse);
                }
                catch
                {
                    throw new Exception("Not in valid XML structure");
                }
                XElement xerror = xvrsp.FirstNode.ElementsAfterSelf("error").FirstOrDefault();
                if (xerror == null)
                {
                    result = "OK";

                    var studies = xvrsp.Descendants("study").Select(xml => xml).ToList();
                    foreach (XElement xst in studies)
                    {


                        var seriez = xst.Descendants("series").Where(xml2 => xml2.Elements("objects").Elements("image").Any()).ToList();
                        foreach (XElement xserie in seriez)
                        {
                            DataRow drsr = null;
                            // Each column name is looked up as a same-named child element. The row
                            // is created on the first match, and a blank value leaves that column
                            // DBNull.
                            foreach (string tabletop in seriescols)
                            {
                                XElement xserieopt = xserie.Elements(tabletop).FirstOrDefault();
                                if (xserieopt != null)
                                {
                                    if (drsr == null)
                                    {
                                        drsr = ds.Tables["series"].NewRow();
                                        if (ds.Tables["series"].Columns.Contains("study_uid"))
                                        {
                                            var xstuid = xst.Elements("uid").FirstOrDefault();
                                            drsr["study_uid"] = xstuid.Value;
                                        }
                                    }
                                    if (xserieopt.Value.Trim() != "")
                                    {
                                        drsr[tabletop] = xserieopt.Value;
                                        if (tabletop == "uid")
                                        {
                                            drsr["display_order"] = uIDtoInt(xserieopt.Value);
                                        }
                                    }
                                }
                            }
                            if (drsr != null)
                            {
                                ds.Tables["series"].Rows.Add(drsr);

                                // Descendants("image") takes every image element under the series,
                                // not only those under objects.
                                var images = xserie.Descendants("image").Select(xml => xml).ToList();
                                foreach (XElement ximage in images)
                                {
                                    XElement xdoc = ximage.Element("doctype");
                                    if (xdoc == null)
                                    {
                                        DataRow dr = null;
                                        foreach (string tabletop in imagecols)
                                        {
                                            XElement ximageopt = ximage.Elements(tabletop).FirstOrDefault();
                                            if (ximageopt != null)
                                            {
                                                if (dr == null)
                                                {
                                                    dr = ds.Tables["images"].NewRow();
                                                    if (ds.Tables["images"].Columns.Contains("series_uid"))
                                                    {
                                                        // series_uid comes from the series' own uid element.
                                                        var xserieuid = xserie.Elements("uid").FirstOrDefault();
                                                        dr["series_uid"] = xserieuid.Value;
                                                    }
                                                }
                                                if (ximageopt.Value.Trim() != "")
                                                {
                                                    dr[tabletop] = ximageopt.Value;
                                                    if (tabletop == "uid")
                                                    {
                                                        dr["display_order"] = uIDtoInt(ximageopt.Value);
                                                    }
                                                }
                                            }
                                        }
                                        if (dr != null)
                                        {
                                            ds.Tables["images"].Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    result = "FAILED";
                    aError = xerror.Value;
                }
            }
            finally
            {
                returnVal = new Tuple<string, DataSet, string>(result, ds, aError);
            }
            return returnVal;
        }

        /// <summary>
        /// Turns the last dot-separated part of a UID into an int for ordering. Non-digits are
        /// dropped and only the last nine digits are kept, so the value fits an int. For example,
        /// "1.2.3.45678" gives 45678, and "1.2.3.123456789012" gives 456789012. A part with no
        /// digits leaves an empty string, and int.Parse then throws.
        /// </summary>
        private static object uIDtoInt(string aUID)
        {
            // With no dot, LastIndexOf returns -1, so the whole string is used.
            int lastpos = aUID.LastIndexOf('.');
            string asi = Regex.Replace(aUID.Substring(lastpos + 1), "[^0-9]", "");
            // For a length of up to nine the start index is 0; otherwise it is the length minus
            // nine.
            asi = asi.Substring((asi.Length > 9 ? asi.Length : 9) - 9);
            return int.Parse(asi);
        }
    }
}
