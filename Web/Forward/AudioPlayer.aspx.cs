/*
 * Streams a spoken WAV rendering of the text in Session["ImageID"] as the response body; the
 * captcha image page stores its text under that key. GetAudio synthesizes the speech into a memory
 * stream on a separate thread, and the pre-render override copies that stream to the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using BusinessLayer;

public partial class Forward_AudioPlayer : System.Web.UI.Page
{
    protected override void OnPreRender(EventArgs e)
    {
        Response.ContentType = "audio/wav";

        if (Session["ImageID"] != null)
        {
            MemoryStream mem = GetAudio(Session["ImageID"] as string);
            // Synthesis leaves the stream position at its end; without rewinding, CopyTo would
            // send no audio bytes.
            mem.Position = 0;
            mem.CopyTo(Response.OutputStream);
            Response.End();
            Session.Remove("ImageID");
        }
    }
    public static MemoryStream GetAudio(string input)
    {

        try
        {
            MemoryStream mem = new MemoryStream();
            // The thread is joined right after it starts, so the request waits until Speak has
            // written the whole WAV into mem before mem is returned; Rate -5 makes speech slower
            // than the default of 0.
            var workerThread = new System.Threading.Thread(() => {
                var speech = new System.Speech.Synthesis.SpeechSynthesizer();
                speech.Rate = -5;
                speech.SetOutputToWaveStream(mem);
                speech.Speak(input);
                speech.SetOutputToDefaultAudioDevice();
                speech.SetOutputToNull();
                return;
            });
            workerThread.Start();
            workerThread.Join();
            workerThread.Abort();
            return mem;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
