/*
 * Tests Form1 end to end: each test opens a new window through Window, finds controls by name,
 * clicks buttons or selects tree nodes, and checks the resulting tree, list, player URL and
 * message box texts. Background loads are awaited through Window.AwaitWorker or Window.Pump, and
 * message boxes are read and closed by Window.MessagesShownBy, so no test blocks on them. Every
 * window talks to the one database server that Window starts for the whole run.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OnlineTV2.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Both information messages are built from this text: the information button appends "-
        /// contact @ ..." with no space, while the About node appends " - contact @ ..." with a
        /// space, so each assertion must keep its own spacing.
        /// </summary>
        const string Version = "KitePlayer Version 1.1.4 - All rights reserved. Updates updates and new channels available at http://www.tvportal.example";

        /// <summary>
        /// Returns only the texts of the given level, in tree order; child nodes are not included.
        /// </summary>
        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Walks the path one level at a time from the roots; Single throws when no node, or more
        /// than one, at a level has the text, so a missing or repeated name fails the test, and an
        /// empty path gives null.
        /// </summary>
        static TreeNode Node(TreeView tree, params string[] path)
        {
            var nodes = tree.Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            return node;
        }

        [Fact]
        public void MainWindowOpensWithItsControls()
        {
            using (var form = Window.Open())
            {
                foreach (string name in new[] { "tv", "television", "sports", "help", "movies", "button7" })
                    Assert.NotNull(Window.Find<Button>(form, name).Image);
                Assert.Equal("Report station", Window.Find<Button>(form, "button6").Text);
                Assert.True(Window.Find<TreeView>(form, "treeView1").Visible);
                Assert.True(Window.Find<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1").Visible);
                Assert.True(Window.Find<Label>(form, "label1").Visible);
            }
        }

        [Fact]
        public void HelpAndInformationShowTheirMessages()
        {
            using (var form = Window.Open())
            {
                // The click runs inside MessagesShownBy, so the box it shows is read and closed
                // instead of waiting for a user, and each click must show exactly one box.
                Assert.Equal(new[] { "For Help Please contact us @ support@tvportal.example" }, Window.MessagesShownBy(Window.Find<Button>(form, "help").PerformClick));
                Assert.Equal(new[] { Version + "- contact @ admin@tvportal.example" }, Window.MessagesShownBy(Window.Find<Button>(form, "button7").PerformClick));
            }
        }

        [Fact]
        public void StartShowsTheMessageAndTheChannelTree()
        {
            using (var form = Window.Open())
            {
                var tree = Window.Find<TreeView>(form, "treeView1");
                // Open already waited for the background load, so the tree is complete and the
                // progress bar hidden by the time these checks run.
                Assert.Equal("Welcome to OnlineTV: choose a channel on the left.", Window.Find<Label>(form, "label1").Text);
                Assert.Equal(new[] { "World Channels", "New TV Channels", "Movie Channels", "Live Social", "TV Shows", "Featured Films", "News", "Entertainment", "Kids TV", "Music", "Documentaries", "Educational", "Shopping", "Lifestyle Channels", "Others/Cams", "About" }, Texts(tree.Nodes));
                // tree.Nodes[0] is World Channels, whose children are countries; Node then reaches
                // a channel by its texts, e.g. World Channels, Alphaland, Alpha A, whose Tag holds
                // its stream URL.
                Assert.Equal(new[] { "Alphaland", "Betania" }, Texts(tree.Nodes[0].Nodes));
                Assert.Equal(new[] { "Alpha A", "Alpha B", "Alpha C", "Alpha D", "Alpha E" }, Texts(Node(tree, "World Channels", "Alphaland").Nodes));
                Assert.Equal(new[] { "Beta First" }, Texts(Node(tree, "World Channels", "Betania").Nodes));
                Assert.Equal("mms://alpha.example/a", Node(tree, "World Channels", "Alphaland", "Alpha A").Tag);
                Assert.Equal(new[] { "Daily News", "News 24" }, Texts(Node(tree, "News").Nodes));
                Assert.Equal(new[] { "Social Live" }, Texts(Node(tree, "Live Social").Nodes));
                Assert.Equal(new[] { "Movie Classics" }, Texts(Node(tree, "Movie Channels").Nodes));
                Assert.False(Window.Find<ProgressBar>(form, "progressBar1").Visible);
            }
        }

        [Fact]
        public void TvLoadsTheTreeAgain()
        {
            using (var form = Window.Open())
            {
                var tree = Window.Find<TreeView>(form, "treeView1");
                // Clearing first means the checks below pass only if the tv click filled the tree
                // again: with zero nodes left, Nodes[0] would throw.
                tree.Nodes.Clear();
                Window.AwaitWorker(form, Window.Find<Button>(form, "tv").PerformClick);
                Assert.Equal("World Channels", tree.Nodes[0].Text);
                Assert.Equal("About", tree.Nodes[tree.Nodes.Count - 1].Text);

                // the older load, run off the window's thread, fills the category menus too
                var engine = new System.Threading.Thread(form.StartEngine);
                engine.Start();
                Window.Pump(() => !engine.IsAlive);
                Assert.Equal(new[] { "Daily News", "News 24" }, Texts(Node(tree, "News").Nodes));
                // a node answers once, however often the tree was loaded
                Assert.Equal(new[] { Version + " - contact @ admin@tvportal.example" }, Window.MessagesShownBy(() => tree.SelectedNode = tree.Nodes[tree.Nodes.Count - 1]));
            }
        }

        [Fact]
        public void TelevisionShowsTheRadiosOfEachCountry()
        {
            using (var form = Window.Open())
            {
                var tree = Window.Find<TreeView>(form, "treeView1");
                // The click is not awaited, so the radio tree must already be filled when
                // PerformClick returns.
                Window.Find<Button>(form, "television").PerformClick();
                Assert.Equal(new[] { "Radios WorldWide" }, Texts(tree.Nodes));
                Assert.Equal(new[] { "Alphaland", "Betania" }, Texts(tree.Nodes[0].Nodes));
                Assert.Equal("http://radio.example/beta.mp3", Node(tree, "Radios WorldWide", "Betania", "Radio Beta").Tag);
            }
        }

        [Fact]
        public void SportsAndMoviesListTheirChannelsAndPlayTheChosenOne()
        {
            using (var form = Window.Open())
            {
                var list = Window.Find<ListBox>(form, "ListBox1");
                var player = Window.Find<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
                Window.Find<Button>(form, "sports").PerformClick();
                Assert.True(list.Visible);
                Assert.Equal(new[] { "Sports One", "Sports Two" }, list.Items.Cast<object>().Select(list.GetItemText).ToArray());
                // Setting SelectedIndex raises the list's selection change at once, so index 1,
                // the second entry Sports Two, has set the player's URL by the next line.
                list.SelectedIndex = 1;
                Assert.Equal("mms://sports.example/two", player.URL);

                Window.Find<Button>(form, "movies").PerformClick();
                // a movie row that is off stays out of the list
                Assert.Equal(new[] { "Movie Classics", "Movie Night" }, list.Items.Cast<object>().Select(list.GetItemText).ToArray());
                list.SelectedIndex = 1;
                Assert.Equal("mms://movies.example/night", player.URL);
            }
        }

        [Fact]
        public void SelectingANodePlaysEmbedsOrAnswersByItsKind()
        {
            using (var form = Window.Open())
            {
                var tree = Window.Find<TreeView>(form, "treeView1");
                var player = Window.Find<AxWMPLib.AxWindowsMediaPlayer>(form, "axWindowsMediaPlayer1");
                // Assigning SelectedNode raises the tree's selection events at once, so each
                // assertion sees the outcome of the selection just before it.
                tree.SelectedNode = Node(tree, "World Channels", "Alphaland", "Alpha B");
                Assert.Equal("mms://alpha.example/b", player.URL);

                // a node with no stream leaves the player as it was
                tree.SelectedNode = Node(tree, "World Channels", "Betania");
                Assert.Equal("mms://alpha.example/b", player.URL);
                Assert.True(player.Visible);

                // Music Box is a node that embeds: the player is hidden and emptied and the web
                // browser is shown in its place.
                tree.SelectedNode = Node(tree, "Music", "Music Box");
                Assert.False(player.Visible);
                Assert.Equal("", player.URL);
                Assert.True(Window.Find<WebBrowser>(form, "webBrowser1").Visible);

                Assert.Equal(new[] { Version + " - contact @ admin@tvportal.example" }, Window.MessagesShownBy(() => tree.SelectedNode = Node(tree, "About")));
            }
        }

        [Fact]
        public void ReportStationStoresTheSelectedStation()
        {
            using (var form = Window.Open())
            {
                var tree = Window.Find<TreeView>(form, "treeView1");
                tree.SelectedNode = Node(tree, "World Channels", "Alphaland", "Alpha C");
                Assert.Equal(new[] { "Station Alpha C has beed reported. Thank you." }, Window.MessagesShownBy(Window.Find<Button>(form, "button6").PerformClick));

                // The stored row is read back over a separate connection opened with the test
                // configuration's solrorel string, not through the form.
                using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["solrorel"].ConnectionString))
                {
                    connection.Open();
                    var command = new SqlCommand("SELECT STATIONID, DATETIME, IPAddress FROM solrorel.REPORTSTATION2 WHERE NAME = @name", connection);
                    command.Parameters.AddWithValue("@name", "Alpha C");
                    using (var reader = command.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal("mms://alpha.example/c", reader["STATIONID"]);
                        // DATETIME comes back as text with day before month, no leading zeros on
                        // either, and 24-hour time; the five-minute margin around local now allows
                        // for the test's own run time.
                        var reported = DateTime.ParseExact((string)reader["DATETIME"], "d/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        Assert.True(Math.Abs((DateTime.Now - reported).TotalMinutes) < 5);
                        // Only the type of IPAddress is checked, not its value; a null there would
                        // come back as DBNull and fail.
                        Assert.IsType<string>(reader["IPAddress"]);
                        Assert.False(reader.Read());
                    }
                }
            }
        }
    }
}
