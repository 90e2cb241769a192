/*
 * Draws a five-character captcha as a 150×40 JPEG, keeps the same text in Session["ImageID"],
 * where the audio player page reads it, and writes the image straight to the response. GetAudio
 * renders text to a temporary WAV file, copies its bytes into a memory stream and deletes the
 * file.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Speech.Synthesis;
using System.Threading;
public partial class Forward_CaptchaImage : System.Web.UI.Page
{
    string drawString1;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(150, 40, PixelFormat.Format32bppArgb))
            {
                using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(bmp))
                {
                    Rectangle ImageSize = new Rectangle(0, 0, 149, 39);

                    graph.FillRectangle(Brushes.White, ImageSize);
                    Random rand = new Random();
                    // Next's upper bound is exclusive, so iStart is 1 to 4 and iLength is always
                    // 5. With dashes replaced by "0", the 36-character GUID string always has
                    // room; for example, start 4 takes characters 4 to 8.
                    int iStart = rand.Next(1, 5);
                    int iLength = rand.Next(5, 5);
                    Random rndNumber = new Random();
                    string letters;
                    letters = System.Guid.NewGuid().ToString().Replace("-", "0").Substring(iStart, iLength);

                    Font font = new Font("Arial", 16, FontStyle.Italic);


                    using (var brush = new SolidBrush(Color.Black))
                    {
                        System.Drawing.PointF drawPoint = new PointF(15, 10);
                        graph.DrawRectangle(new Pen(Color.Red, 0), ImageSize);
                        graph.DrawString(letters, font, brush, drawPoint);
                    }

                    // The text is stored before the image is sent, so the session holds whatever
                    // the user was last shown.
                    Session.Add("ImageID", letters);
                    bmp.Save(Response.OutputStream, ImageFormat.Jpeg);
                    Response.ContentType = "image/jpeg";
                    Response.End();
                }
            }
        }
        catch
        {
        }
    }
    public static MemoryStream GetAudio(string input)
    {
        MemoryStream mem = new MemoryStream();
        var workerThread = new System.Threading.Thread(() => {
            var speech = new SpeechSynthesizer();
            speech.Rate = -5;
            speech.SetOutputToWaveStream(mem);

            var applicationBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var folder = System.IO.Path.Combine(applicationBaseDirectory, "");
            var fileName = folder + "forward\\CaptchaFile" + Guid.NewGuid().ToString("N") + ".wav";

            // This call replaces the stream output set above, so the speech goes to the temporary
            // file and mem is filled only by the Write below. mem's position is left at its end,
            // so readers must rewind it.
            speech.SetOutputToWaveFile(fileName);
            speech.Speak(input);
            speech.SetOutputToDefaultAudioDevice();
            var bytes = File.ReadAllBytes(fileName);
            File.Delete(fileName);
            mem.Write(bytes, 0, bytes.Length);
            return;
        });
        workerThread.Start();
        workerThread.Join();
        return mem;
    }
}
