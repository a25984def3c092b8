// Stand-in for the catalog update server, which this machine cannot reach. It serves, on
// 127.0.0.1 only, the catalogs of one folder: /versions.xml lists them, built on each request
// with the project's own catalog reader and versions format, and /<file name> returns a file.
// Usage: UpdateServer CATALOG-FOLDER [PORT]   (port 8765 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Agilent.Analytical.Instrument.IPBModel;

namespace Stubs
{
    public static class UpdateServer
    {
        public static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? Int32.Parse(args[1]) : 8765;
            HttpListener listener = Start(folder, port);
            Console.WriteLine("Serving " + folder + " on http://127.0.0.1:" + port + "/versions.xml");
            while (listener.IsListening)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Starts listening and answers each request on the thread pool.
        /// </summary>
        public static HttpListener Start(string folder, int port)
        {
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            AsyncCallback onRequest = null;
            onRequest = result =>
            {
                HttpListenerContext context;
                try
                {
                    context = listener.EndGetContext(result);
                    listener.BeginGetContext(onRequest, null);
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context, folder, prefix);
            };
            listener.BeginGetContext(onRequest, null);
            return listener;
        }

        private static void Answer(HttpListenerContext context, string folder, string prefix)
        {
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
            byte[] body = null;
            if (name == "versions.xml")
            {
                // Serialize() declares utf-16, so the text is sent as UTF-16 with its byte order mark.
                string xml = Versions(folder, prefix).Serialize();
                body = Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(xml)).ToArray();
                context.Response.ContentType = "text/xml; charset=utf-16";
            }
            else if (name.Length > 0 && name == Path.GetFileName(name) && File.Exists(Path.Combine(folder, name)))
            {
                body = File.ReadAllBytes(Path.Combine(folder, name));
            }
            if (body == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        /// <summary>
        /// One entry per readable catalog in the folder; the link is this server's URL of the file.
        /// </summary>
        public static IPBCurrentVersions Versions(string folder, string prefix)
        {
            List<IPBModelInfo> models = new List<IPBModelInfo>();
            foreach (string file in Directory.GetFiles(folder, "*.ipb*"))
            {
                IPBModel model;
                try
                {
                    model = IPBModel.DeserializeFromFile(file);
                }
                catch (Exception)
                {
                    continue;
                }
                List<IPBLocalizedDescription> texts = new List<IPBLocalizedDescription>();
                foreach (string locale in model.ModelName.Keys)
                {
                    texts.Add(new IPBLocalizedDescription()
                    {
                        Locale = locale,
                        Name = model.ModelName.GetLocaleFromDictionary(locale),
                        Description = model.ModelDescription.GetLocaleFromDictionary(locale),
                        Category = model.ModelCategory.GetLocaleFromDictionary(locale)
                    });
                }
                models.Add(new IPBModelInfo()
                {
                    ID = Path.GetFileName(file),
                    Version = model.ModelVersion,
                    Name = model.ModelName.GetLocaleFromDictionary("en"),
                    Category = model.ProductType,
                    Description = model.ModelDescription.GetLocaleFromDictionary("en"),
                    ServiceOnly = model.ServiceLevelModel,
                    MinimumApplicationVersion = model.MinimumApplicationVersion,
                    Link = prefix + Uri.EscapeDataString(Path.GetFileName(file)),
                    LocalizedDescriptions = texts.ToArray()
                });
            }
            return new IPBCurrentVersions() { Models = models.ToArray() };
        }
    }
}
