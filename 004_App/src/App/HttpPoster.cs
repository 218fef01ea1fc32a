/*
 * Sends a form-encoded POST whose body is the ASCII-encoded data and returns the whole response
 * text. Any exception during the request or the read returns a fixed error string instead of
 * propagating.
 */
using System;
using System.Net;
using System.IO;

namespace App
{
    /// <summary>
    /// Посилка Web - запросов.
    /// </summary>
    internal class HttpPoster
    {
        internal String PostData(String url, Boolean isPost = false, String data="")
        {try
            { HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                byte[] send_data = System.Text.Encoding.ASCII.GetBytes(data);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must match the byte count written to the request stream below.
                request.ContentLength = send_data.Length; 
                using (Stream stream = request.GetRequestStream())
                { stream.Write(send_data, 0, send_data.Length); }
            return new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()).ReadToEnd();
            } catch (Exception) { return "error eroare"; }
        }
    } 
}
