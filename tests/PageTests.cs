/*
 * Runs integration tests against two ASP.NET sites started by a shell script, with `Sites` as the
 * xUnit class fixture that launches them and waits until both answer. `WebPage` acts like a
 * browser: it keeps the last response and, on each postback, sends back the hidden view state and
 * event validation fields found in it. A postback can be a full form post or an UpdatePanel async
 * post. `Column` scrapes one cell per data row from a grid table. The tests use these to check
 * both grids of the first site and the paging, sorting and update panel of the second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace GarreTix.CoolControls.Tests
{
    /// <summary>
    /// Starts both sites through start.sh and stops them when the tests are done.
    /// </summary>
    public class Sites : IDisposable
    {
        /// <summary>
        /// The bash process running start.sh; `Dispose` stops it by its id.
        /// </summary>
        readonly Process server;

        public Sites()
        {
            // Walks up from the test binary folder until one holds start.sh; with none,
            // `GetDirectoryName` reaches null and `Path.Combine` throws.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh")))
            {
                root = Path.GetDirectoryName(root);
            }
            server = Process.Start("bash", Path.Combine(root, "start.sh"));
            // Polls both sites once a second and gives up after 120 failed rounds.
            for (int tries = 0; !Answers(PageTests.EvalCoolGrid) || !Answers(PageTests.Default); tries++)
            {
                if (tries == 120)
                {
                    // Stops the started process here because the constructor is about to throw, so
                    // the fixture is never created and nothing else would stop it.
                    Dispose();
                    Assert.Fail("the sites did not start");
                }
                Thread.Sleep(1000);
            }
        }

        static bool Answers(string url)
        {
            try
            {
                // Blocking on `.Result` wraps request failures such as a refused connection in
                // `AggregateException`; an error status also counts as not answering.
                return WebPage.Http.GetAsync(url).Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Waits for `kill` to finish, then for the killed process itself.
            Process.Start("kill", server.Id.ToString()).WaitForExit();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// A page as a browser holds it: its last answer, whose hidden fields go back with each postback.
    /// </summary>
    public class WebPage
    {
        /// <summary>
        /// A single client shared by every `WebPage` and by `Sites.Answers`.
        /// </summary>
        public static readonly HttpClient Http = new HttpClient();
        readonly string url;
        /// <summary>
        /// After an UpdatePanel postback this holds the pipe-delimited delta answer, not a full
        /// page.
        /// </summary>
        public string Html;

        public WebPage(string url)
        {
            this.url = url;
            Html = Http.GetStringAsync(url).Result;
        }

        public void PostBack(string target, string argument, bool updatePanel = false, string button = null)
        {
            // Matches both `id="__VIEWSTATE" value="…"` in full HTML and
            // `|hiddenField|__VIEWSTATE|…` in a delta answer; each value ends at a quote or pipe.
            var form = Regex.Matches(Html, @"(?:id=""|\|hiddenField\|)(__VIEWSTATE|__EVENTVALIDATION)(?:"" value=""|\|)([^""|]*)")
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            if (button != null)
            {
                // The clicked button's name is posted as its own value so the server raises its
                // click.
                form[button] = button;
            }
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (updatePanel)
            {
                // Names the panel and the control that caused the async post, for example
                // `UpdatePanel1|btnTest`.
                form["ScriptManager1"] = "UpdatePanel1|" + (button ?? target);
                form["__ASYNCPOST"] = "true";
                request.Headers.Add("X-MicrosoftAjax", "Delta=true");
            }
            request.Content = new FormUrlEncodedContent(form);
            HttpResponseMessage response = Http.SendAsync(request).Result;
            Html = response.Content.ReadAsStringAsync().Result;
            // Checked after `Html` is set so a failure message shows the answer body.
            Assert.True(response.IsSuccessStatusCode, Html);
            if (updatePanel)
            {
                Assert.Matches(@"^\d+\|updatePanel\|UpdatePanel1\|", Html);
            }
        }

        /// <summary>The text of the given column in each data row of the grid.</summary>
        public List<string> Column(string grid, int column)
        {
            // Takes the grid's table up to the first `</table>`, then only rows made of bare
            // `<td>` cells; header cells and the pager's attributed cell don't match. `column` is
            // zero-based.
            string table = Regex.Match(Html, @"<table[^>]* id=""" + grid + @""".*?</table>", RegexOptions.Singleline).Value;
            return Regex.Matches(table, @"<tr>\s*((?:<td>[^<]*</td>)+)\s*</tr>")
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td>([^<]*)</td>")[column].Groups[1].Value)
                .ToList();
        }
    }

    public class PageTests : IClassFixture<Sites>
    {
        public const string EvalCoolGrid = "http://127.0.0.1:8001/EvalCoolGrid.aspx";
        public const string Default = "http://127.0.0.1:8002/_Default.aspx";

        [Fact]
        public void EvalCoolGridShowsBothGridsAlsoAfterAPostBack()
        {
            var page = new WebPage(EvalCoolGrid);
            // The second pass checks that the btnAdd postback leaves both grids unchanged.
            for (int load = 0; load < 2; load++)
            {
                Assert.Equal(new[] { "J560006145", "J560008148", "J560006382", "J560004510", "J560007382", "J560005510" },
                    page.Column("gridSource", 1));
                Assert.Equal(new[] { "000076556", "000067556", "010078744", "010078474" }, page.Column("gridDestination", 1));
                page.PostBack("", "", button: "btnAdd");
            }
        }

        [Fact]
        public void DefaultFirstLoadShowsTheFirstTenRowsAndThePager()
        {
            // Sorts on a throwaway page, so the fresh load shows that sorting does not carry over
            // to a new page load.
            new WebPage(Default).PostBack("CoolGridView1", "Sort$Name");
            var page = new WebPage(Default);

            Assert.Equal(Enumerable.Range(0, 10).Select(n => "Name " + n), page.Column("CoolGridView1", 1));
            Assert.Contains("Page$10", page.Html);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DefaultPagingShowsTheRowsOfThatPage(bool updatePanel)
        {
            var page = new WebPage(Default);
            // Pages are one-based: page 3 shows rows 20 to 29.
            page.PostBack("CoolGridView1", "Page$3", updatePanel);

            Assert.Equal(Enumerable.Range(20, 10).Select(n => n.ToString()), page.Column("CoolGridView1", 0));
        }

        [Fact]
        public void DefaultSortingOrdersTheRowsByThatColumn()
        {
            var page = new WebPage(Default);
            page.PostBack("CoolGridView1", "Sort$Name");
            // Names sort as strings, so `Name 10` comes before `Name 2`.
            Assert.Equal(new[] { "Name 0", "Name 1", "Name 10", "Name 11", "Name 12", "Name 13", "Name 14", "Name 15", "Name 16", "Name 17" },
                page.Column("CoolGridView1", 1));
            // Page 2 keeps the sort: sorted positions 10 to 19 run from `Name 18` to `Name 26`.
            page.PostBack("CoolGridView1", "Page$2");
            Assert.Equal(new[] { "Name 18", "Name 19", "Name 2", "Name 20", "Name 21", "Name 22", "Name 23", "Name 24", "Name 25", "Name 26" },
                page.Column("CoolGridView1", 1));

            page = new WebPage(Default);
            page.PostBack("CoolGridView1", "Sort$Tax ID");
            List<string> taxIds = page.Column("CoolGridView1", 2);
            // Only the ordinal order is checked, not the values.
            Assert.Equal(taxIds.OrderBy(id => id, StringComparer.Ordinal), taxIds);
        }

        [Fact]
        public void DefaultSecondSortOfAColumnIsDescending()
        {
            var page = new WebPage(Default);
            page.PostBack("CoolGridView1", "Sort$Name");
            // Sorting the same expression again turns it descending, so `Name 9` follows `Name
            // 90`.
            page.PostBack("CoolGridView1", "Sort$Name");
            Assert.Equal(new[] { "Name 94", "Name 93", "Name 92", "Name 91", "Name 90", "Name 9", "Name 89", "Name 88", "Name 87", "Name 86" },
                page.Column("CoolGridView1", 1));

            // A different expression sorts ascending again.
            page.PostBack("CoolGridView1", "Sort$ID");
            Assert.Equal(Enumerable.Range(0, 10).Select(n => n.ToString()), page.Column("CoolGridView1", 0));
        }

        [Fact]
        public void DefaultTestButtonKeepsTheRowsInTheUpdatePanel()
        {
            var page = new WebPage(Default);
            List<string> names = page.Column("CoolGridView1", 1);
            page.PostBack("", "", updatePanel: true, button: "btnTest");

            Assert.Equal(names, page.Column("CoolGridView1", 1));
            // Keeps the equality above from passing on two empty lists.
            Assert.Equal(10, names.Count);
        }
    }
}
