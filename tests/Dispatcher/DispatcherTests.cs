/*
 * Sends real HTTP requests through a class-wide SiteFixture to the page dispatcher and checks
 * status codes, bodies and headers. The tests cover static pages, the embedded stylesheet, refused
 * or missing paths, and language choice for multilingual .aspx stubs. The constructor writes the
 * stub page.aspx and its English and German variants before every test; tests write any other
 * files they need.
 */
using System.IO;
using System.Linq;
using Torrerix.Intraweb.Studio.PageDispatcher;
using Xunit;

namespace Tests.Dispatcher
{
    /// <summary>The page dispatcher (006) under an ASP.NET host on 127.0.0.1: real HTTP requests against a site folder.</summary>
    public class DispatcherTests : IClassFixture<SiteFixture>
    {
        readonly SiteFixture site;

        public DispatcherTests(SiteFixture site)
        {
            this.site = site;
            // The stub names content.aspx with en as default language; the variants it serves are
            // content_en.aspx and content_de.aspx.
            site.Write("page.aspx", "<page fileName=\"content.aspx\" isMultiLang=\"true\" defaultLang=\"en\"/>");
            site.Write("content_en.aspx", "EN text");
            site.Write("content_de.aspx", "DE text");
        }

        [Fact]
        public void StaticPageIsServed()
        {
            site.Write("index.html", "<html><body>Hello</body></html>");
            var r = site.Get("/index.html");
            Assert.Equal(200, r.Status);
            Assert.Equal("<html><body>Hello</body></html>", r.Text);
        }

        [Fact]
        public void StaticPageGetsQueryAndCookieFlags()
        {
            // {{%GET.q}} is replaced by the query value q and {{%COOK.StudioTestRun}} by the
            // cookie, so "?q=x" plus cookie "de" gives "Hi x de".
            site.Write("flags.html", "Hi {{%GET.q}} {{%COOK.StudioTestRun}}\n");
            Assert.Equal("Hi x de\n", site.Get("/flags.html?q=x", "Cookie: StudioTestRun=de").Text);
            // a brace that no flag closes is served as it stands
            site.Write("brace.html", "<p>{ open</p>");
            Assert.Equal("<p>{ open</p>", site.Get("/brace.html").Text);
        }

        [Fact]
        public void IwresPathServesTheEmbeddedStylesheet()
        {
            var css = new MemoryStream();
            // The stylesheet is read from the dispatcher assembly's resources and compared byte
            // for byte with the response body.
            typeof(IWDotNetApplication).Assembly
                .GetManifestResourceStream("Torrerix.Intraweb.Studio.PageDispatcher.IWStudio.-IWResources-.Default.css").CopyTo(css);
            var r = site.Get("/page.aspx/iwres");
            Assert.Equal(200, r.Status);
            Assert.Equal(css.ToArray(), r.Body);
        }

        [Fact]
        public void PathWithTwoDotsIsForbidden()
        {
            // The file exists, so the 403 comes from the ".." in the path and not from a missing
            // file.
            site.Write("a..b.html", "secret");
            var r = site.Get("/a..b.html");
            Assert.Equal(403, r.Status);
            Assert.DoesNotContain("secret", r.Text);
        }

        [Fact]
        public void MissingStubIsNotFoundPage()
        {
            var r = site.Get("/missing.aspx");
            Assert.Equal(404, r.Status);
            Assert.Contains("File Not Found", r.Text);
        }

        [Fact]
        public void StrParameterSetsTheLanguageCookie()
        {
            var r = site.Get("/page.aspx?STR=de");
            Assert.Contains("Set-Cookie: StudioTestRun=de;", r.Headers);
            Assert.Equal("DE text", r.Text);
        }

        [Fact]
        public void LanguageWithPathSegmentsServesNoFileOutsideThePageFolder()
        {
            Directory.CreateDirectory(Path.Combine(site.Site, "pages"));
            site.Write("pages/page.aspx", "<page fileName=\"content.aspx\" isMultiLang=\"true\" defaultLang=\"en\"/>");
            site.Write("pages/content_en.aspx", "EN text");
            site.Write("secret.aspx", "secret");
            // A language value with path segments, whether from STR or from Accept-Language, falls
            // back to the default en variant.
            Assert.Equal("EN text", site.Get("/pages/page.aspx?STR=/../../secret").Text);
            Assert.Equal("EN text", site.Get("/pages/page.aspx", "Accept-Language: /../../secret").Text);
        }

        [Theory]
        [InlineData("StudioTestRun=de", "en", "DE text")]
        [InlineData(null, "de-DE,de;q=0.9", "DE text")]
        [InlineData("StudioTestRun=NONE", "de", "EN text")]
        [InlineData("StudioTestRun=fr", "it", "EN text")]
        public void AspxStubServesTheVariantOfTheChosenLanguage(string cookie, string acceptLanguage, string text)
        {
            // The cookie header is null when there is no cookie and is dropped by the Where
            // filter.
            var headers = new[] { "Accept-Language: " + acceptLanguage, cookie == null ? null : "Cookie: " + cookie };
            Assert.Equal(text, site.Get("/page.aspx", headers.Where(h => h != null).ToArray()).Text);
        }
    }
}
