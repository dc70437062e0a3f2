/*
 * Builds an HTML report in memory as one string and writes it to disk. Begin writes the head,
 * styles and title, AddSymbol appends one tile per image and caption, End closes the markup, and
 * Save writes a file named after the time stamp. The isStarted and isEnded flags enforce this
 * order, and AddSymbol starts the report itself when needed. Tile and text colours are fixed into
 * the style block when Begin runs.
 */
using System;


using System.IO;

namespace Base
{
    public class Report
    {

        public const int MINLEGHTSIZE = 100;
        const int MAXLENGHTSIZE = 800;

        string structureName;
        string timeStamp;

        string htmlColor; 
        string htmlTextColor;

        int height;

        bool newLine;
        int actWidth;

        string htmlReport;

        public bool isStarted;
        public bool isEnded;
        
        /// <summary>
        /// A new report starts with white tiles and black text, neither started nor ended.
        /// </summary>
        public Report(string structureName, string timeStamp, int height)
        {
            this.structureName = structureName;
            this.timeStamp = timeStamp;
            this.height = height;
            isStarted = false;
            isEnded = false;
            newLine = true;
            actWidth = 0;

            htmlColor = RgbToHex(255, 255, 255);
            htmlTextColor = RgbToHex(0, 0, 0);

        }


        /// <summary>
        /// Colours take effect only if set before Begin or the first AddSymbol, because the style
        /// block is written once at that point.
        /// </summary>
        public void SetReportRGBColor(int argbColorR, int argbColorG, int argbColorB)
        {
            htmlColor = RgbToHex(argbColorR, argbColorG, argbColorB);
        }

        public void SetReportTextRGBColor(int argbColorR, int argbColorG, int argbColorB)
        {
            htmlTextColor = RgbToHex(argbColorR, argbColorG, argbColorB);
        }

        /// <summary>
        /// Each channel becomes two uppercase hex digits; for example (255, 128, 0) gives
        /// "#FF8000".
        /// </summary>
        private string RgbToHex(int r, int g, int b)
        {
            return "#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
        }

        public void Begin()
        {
            // This is an assignment, not an append, so calling Begin again discards tiles already
            // added.
            htmlReport = "<html><head><title>Report " + timeStamp + "</title><meta http-equiv=\"content-type\" content=\"text/html;charset=UTF-8\"></head><style type=\"text/css\">.main{ width:800; height:600; } .image{ width:100%;height:80%; position:relative; } .image img{ max-height: 100%;max-width: 100%;position: absolute;margin: auto;top: 0;left: 0;right: 0;bottom: 0; }.symbol{  width: 190;height: 190;margin-bottom:10; position: relative;padding: 5;float: left;background-color:" + htmlColor + "; }.text{  position: absolute;bottom: 0;color:"+htmlTextColor+";font-size: 17px;width: 95%;height: 20%;overflow: hidden;height: 20%;word-wrap: break-word;text-align: center; }</style><body><h3><b>Report</b> " + timeStamp + "</h3><h4><b>Structure:</b> " + structureName + "</h4></br><div class=\"main\">";

            isStarted = true;
        }

        public void AddSymbol(string pathSymbolImage, string symbolText, int symbolWidth)
        {
            // An entry with no image and a caption that is null, empty or a single space is
            // dropped, and it does not start the report.
            if (string.IsNullOrEmpty(pathSymbolImage) && (string.IsNullOrEmpty(symbolText) || symbolText==" ")) return;

            if (!isStarted) Begin();

            htmlReport += "<div class=\"symbol\">";

            htmlReport += "<div class=\"text\">" + symbolText + "</div>";

            htmlReport += "<div class=\"image\">";
            
            // The bytes are embedded as a PNG data URI whatever the file's real format. If the
            // file cannot be read, the src carries an empty payload.
            if(!string.IsNullOrEmpty(pathSymbolImage))
            htmlReport+="<img alt=\"\" src=\"data:image/png;base64," + GetBase64StringFromFile(pathSymbolImage) + "\"/>";

            htmlReport += "</div></div>";
        }

       
        public void End()
        {
            if (!isStarted)
            {
                throw new Exception("Report not started yet");
            }

            htmlReport +="</div></body></html>";

            isEnded = true;
        }

        public void Save(string directoryPath)
        {

            // Save throws unless End has run.
            if (!isEnded)
            {
                throw new Exception("Report not ended yet.");
            }

            // For example, "out" and "t1" give "out/t1.html".
            string path = directoryPath + "/"+timeStamp + ".html";
            
            try
            {
                // The old file is deleted first, so the append-mode writer still produces a file
                // holding only this report. I/O errors are swallowed.
                if (File.Exists(path))
                    File.Delete(path);

                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    sw.Write(htmlReport);
                    sw.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns an empty string when the file is missing or unreadable.
        /// </summary>
        string GetBase64StringFromFile(string pathSymbolImage)
        {

            string Base64StringGenerated="";

            try
            {
                using (System.IO.FileStream reader = new System.IO.FileStream(pathSymbolImage, System.IO.FileMode.Open))
                {
                    byte[] originImageBin = new byte[reader.Length];
                    reader.Read(originImageBin, 0, originImageBin.Length);
                    Base64StringGenerated = System.Convert.ToBase64String(originImageBin);
                    reader.Flush();
                    reader.Close();
                }
            }
            catch { }

            return Base64StringGenerated;
        }

    }
}
