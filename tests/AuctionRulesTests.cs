/*
 * Drives the admin pages that retime auctions, set extensions and switch per-auction or per-RFQ
 * flags, using a signed-in Site session, and checks both the returned HTML and the database rows
 * each page changed. Most tests load a page with Get, post an invalid input to see its validation
 * message, then post a valid one. Buttons and fields are named in the posts, and some pages need
 * their names passed through site.Field first. Two helpers read results back: Times renders a
 * range of auction rows as compact id=start/end/status strings, and LastTrack returns the newest
 * AdminTrack audit row for a page flag.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The admin's auction rules: time resets, Dutch lot resets, extensions and per-auction/RFQ flags
/// (auctions H3* of tests/auction_rules.sql).</summary>
public class AuctionRulesTests
{
    /// <summary>
    /// Gives each auction whose id lies between from and to as "id=date
    /// hour:minute/hour:minute/Status", ordered by id and joined by spaces. Ids are compared as
    /// strings. The end carries only its time, so ends are compared within one day. Hours come out
    /// on a 24-hour clock, so an input of 02:15 PM reads as 14:15.
    /// </summary>
    static string Times(string from, string to)
    {
        return string.Join(" ", Site.Query("SELECT CONCAT(AuctionId, '=', DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i'), '/', DATE_FORMAT(EndTime, '%H:%i'), '/', Status) FROM Auction WHERE AuctionId BETWEEN '" + from + "' AND '" + to + "' ORDER BY AuctionId"));
    }

    /// <summary>
    /// Returns the AdminTrack row with the highest TrackId for the page flag, as user name, IP,
    /// from-id, to-id and flag joined by spaces. CONCAT_WS skips NULL columns, so a row with a NULL
    /// field yields fewer words rather than an empty gap.
    /// </summary>
    static string LastTrack(string pageflag)
    {
        return Site.One("SELECT CONCAT_WS(' ', Username, ipaddress, AuctionidFrom, AuctionidTo, Flag) FROM AdminTrack WHERE Pageflag = '" + pageflag + "' ORDER BY TrackId DESC LIMIT 1");
    }

    [Fact]
    public void AuctionTimeResetSetsRangeTimesAndStatusAndLogs()
    {
        var site = AdminTests.SignIn();
        // The page must be loaded before any post, because each Post names a button on the form
        // now shown.
        site.Get("AuctionTimeReset.aspx");
        // A Dutch lot id is refused by this page before any range is listed.
        site.Post("ibtnsubmit", Site.Fields("txtAuctionidFrom", "H3D00001"));
        Assert.Contains("Dutch Auction Can Not Reset.", site.Html);
        // A valid range lists its lots and fills the start-date box with their current start date.
        site.Post("ibtnsubmit", Site.Fields("txtAuctionidFrom", "H3A00001", "txtAuctionidTo", "H3A00002"));
        Assert.Contains("H3A00001", site.Html);
        Assert.Contains("value=\"10/01/2030\"", site.Html);
        // The 12-hour dropdowns give 02:15 PM and 04:45 PM, which Times shows as 14:15 and 16:45.
        // The end date is left blank first so the validation message appears before anything is
        // saved.
        var reset = Site.Fields("txtAuctionidFrom", "H3A00001", "txtAuctionidTo", "H3A00002", "txtContatDate", "15/01/2030", "ddlHourst", "02", "ddlMinSt", "15",
            "ddlAmPmSt", "PM", "txtEndDate", "", "ddlHourEt", "04", "ddlMinEt", "45", "ddlAmPmEt", "PM", "ddlStatus", "Close");
        site.Post("ibtnreset", reset);
        Assert.Contains("End date should not be blank", site.Html);
        // The same dictionary is changed and reposted, so every other field stays the same for the
        // second post.
        reset["txtEndDate"] = "15/01/2030";
        site.Post("ibtnreset", reset);
        // Only the posted range changes: H3A00003, one past the To id, keeps its old times and New
        // status. The status posted as "Close" is stored upper-cased as CLOSE.
        Assert.Equal("H3A00001=2030-01-15 14:15/16:45/CLOSE H3A00002=2030-01-15 14:15/16:45/CLOSE H3A00003=2030-01-10 09:30/11:00/New",
            Times("H3A00001", "H3A00003"));
        // The reset is logged with the signed-in admin, the from and to ids, and the upper-cased
        // status.
        Assert.Equal("admin 127.0.0.1 H3A00001 H3A00002 CLOSE", LastTrack("ResetAuction"));
        site.Post("ImgBack");
        Assert.EndsWith("/adminpage.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void AuctionTimeUpdateSetsRangeTimesToContinue()
    {
        var site = AdminTests.SignIn();
        site.Get("AuctionTimeUpdate.aspx");
        // On this page the button and every field name go through site.Field before posting. A
        // Dutch id gets the generic no-details message here, not a Dutch-specific one.
        site.Post(site.Field("ibtnsubmit"), Site.Fields(site.Field("txtAuctionidFrom"), "H3D00001"));
        Assert.Contains("Sorry, no details found.", site.Html);
        site.Post(site.Field("ibtnsubmit"), Site.Fields(site.Field("txtAuctionidFrom"), "H3A00003", site.Field("txtAuctionidTo"), "H3A00004"));
        Assert.Contains("value=\"10/01/2030\"", site.Html);
        Assert.Contains("value=\"09:30\"", site.Html);
        // This form takes 24-hour times in tpFrom and tpTo and has no status field. The following
        // check shows the page sets the status to CONTINUE.
        site.Post(site.Field("ibtnreset"), Site.Fields(site.Field("txtAuctionidFrom"), "H3A00003", site.Field("txtAuctionidTo"), "H3A00004",
            site.Field("txtContatDate"), "20/01/2030", site.Field("tpFrom"), "08:00", site.Field("tpTo"), "13:30"));
        Assert.Contains("Auctions time updated successfully.!", site.Html);
        Assert.Equal("H3A00003=2030-01-20 08:00/13:30/CONTINUE H3A00004=2030-01-20 08:00/13:30/CONTINUE", Times("H3A00003", "H3A00004"));
    }

    [Fact]
    public void DutchAuctionFirstLotResetRetimesTheRfqLots()
    {
        var site = AdminTests.SignIn();
        site.Get("DutchAuctionFirstLotReset.aspx");
        // H3R001 is rejected because the page accepts only Dutch RFQ ids.
        site.Post("ibtnsubmit", Site.Fields("txtAuctionidFrom", "H3R001"));
        Assert.Contains("This is Not Dutch RFQ ID", site.Html);
        site.Post("ibtnsubmit", Site.Fields("txtAuctionidFrom", "H3R002"));
        Assert.Contains("H3 Dutch lot three", site.Html);
        Assert.Contains("value=\"01/02/2030\"", site.Html);
        // The lots are retimed in a chain. With a start of 11:00 AM, the first lot lasts
        // txtfirstdist (20 minutes: 11:00–11:20). Each later lot starts at the previous end and
        // lasts TxtDist (8 minutes: 11:20–11:28, then 11:28–11:36).
        site.Post("ibtnreset", Site.Fields("txtAuctionidFrom", "H3R002", "txtContatDate", "05/02/2030", "ddlHourst", "11", "ddlMinSt", "00", "ddlAmPmSt", "AM",
            "txtfirstdist", "20", "TxtDist", "8", "ddlStatus", "Continue"));
        Assert.Contains("Auction Reset Success", site.Html);
        Assert.Equal("H3D00001=2030-02-05 11:00/11:20/CONTINUE H3D00002=2030-02-05 11:20/11:28/CONTINUE H3D00003=2030-02-05 11:28/11:36/CONTINUE",
            Times("H3D00001", "H3D00003"));
        // TxtDist is also stored on the RFQ as its TimeDist.
        Assert.Equal("8", Site.One("SELECT TimeDist FROM RFQ WHERE RfqId = 'H3R002'"));
        // Both id columns of the log hold the RFQ id, not the lot ids.
        Assert.Equal("admin 127.0.0.1 H3R002 H3R002 CONTINUE", LastTrack("ResetAuction"));
    }

    [Fact]
    public void DutchAuctionRemainingLotResetSetsDutchRange()
    {
        var site = AdminTests.SignIn();
        site.Get("DutchAuctionreminigLotReset.aspx");
        // A non-Dutch auction id is refused here.
        site.Post(site.Field("ibtnsubmit"), Site.Fields(site.Field("txtAuctionidFrom"), "H3A00001"));
        Assert.Contains("Only Dutch Auction Id Can be reset here", site.Html);
        site.Post(site.Field("ibtnsubmit"), Site.Fields(site.Field("txtAuctionidFrom"), "H3D00002", site.Field("txtAuctionidTo"), "H3D00003"));
        Assert.Contains(">H3D00002<", site.Html);
        // Unlike the first-lot reset, every lot in the range gets the same start and end: 01:00 PM
        // to 02:30 PM becomes 13:00/14:30.
        site.Post(site.Field("ibtnreset"), Site.Fields(site.Field("txtAuctionidFrom"), "H3D00002", site.Field("txtAuctionidTo"), "H3D00003",
            site.Field("txtContatDate"), "06/02/2030", site.Field("ddlHourst"), "01", site.Field("ddlMinSt"), "00", site.Field("ddlAmPmSt"), "PM",
            site.Field("txtEndDate"), "06/02/2030", site.Field("ddlHourEt"), "02", site.Field("ddlMinEt"), "30", site.Field("ddlAmPmEt"), "PM",
            site.Field("ddlStatus"), "Close"));
        Assert.Equal("H3D00002=2030-02-06 13:00/14:30/CLOSE H3D00003=2030-02-06 13:00/14:30/CLOSE", Times("H3D00002", "H3D00003"));
        Assert.Equal("admin 127.0.0.1 H3D00002 H3D00003 CLOSE", LastTrack("ResetAuction"));
    }

    [Fact]
    public void DutchAuctionBestTimeUpdatesTheRfqAndLogs()
    {
        var site = AdminTests.SignIn();
        site.Get("DutchAuctionBestTime.aspx");
        // An empty id and an unknown id give two different messages.
        site.Post("Button1", Site.Fields("TxtRfqID", ""));
        Assert.Contains("Please Enter RFQID", site.Html);
        site.Post("Button1", Site.Fields("TxtRfqID", "H3R001"));
        Assert.Contains("No RFQID Found , Please Enter Valid RFQID", site.Html);
        site.Post("Button1", Site.Fields("TxtRfqID", "H3R002"));
        // The label must show the RFQ's current TimeDist, read from the database rather than a
        // fixed value.
        Assert.Contains("<span id=\"LblTimeDist\">" + Site.One("SELECT TimeDist FROM RFQ WHERE RfqId = 'H3R002'") + "</span>", site.Html);
        // This post sends only the new distance, so the RFQ id must come from the state the
        // previous lookup left on the page.
        site.Post("Button2", Site.Fields("TxtUpdateDistance", "3"));
        Assert.Contains("alert('Success')", site.Html);
        Assert.Equal("3", Site.One("SELECT TimeDist FROM RFQ WHERE RfqId = 'H3R002'"));
        // The log uses "-" as the to-id and a description with a trailing space as the flag.
        Assert.Equal("admin 127.0.0.1 H3R002 - Dutch Auction Time Extend ", LastTrack("Best Bid Time extended"));
    }

    [Fact]
    public void SetFixextentionSetsTheAuctionsFixedExtensions()
    {
        var site = AdminTests.SignIn();
        site.Get("SetFixextention.aspx");
        // Each missing field has its own message, so each is tested with the other field filled.
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", "", "txtnoofext", "3"));
        Assert.Contains("Please provide auctionid.", site.Html);
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", "H3A00001", "txtnoofext", ""));
        Assert.Contains("Please provide number of extention.", site.Html);
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", "H3A00001", "txtnoofext", "3"));
        Assert.Contains("Auction updated successfully.!", site.Html);
        // The count is saved in the auction's FixedExtention column.
        Assert.Equal("3", Site.One("SELECT FixedExtention FROM Auction WHERE AuctionId = 'H3A00001'"));
        Assert.Equal("admin 127.0.0.1 H3A00001 - Set Fixed Extention For Auction ", LastTrack("Set Fixed Extention"));
    }

    [Fact]
    public void AutoExtensionShowsAndChangesTheSiteValue()
    {
        // The site-wide value is read first so the test can put it back afterwards.
        string before = Site.One("SELECT AutoExtension FROM SiteSetting WHERE SettingId = 1");
        var site = AdminTests.SignIn();
        site.Get("AutoExtension.aspx");
        // The text box is prefilled with the stored setting.
        Assert.Contains("value=\"" + before + "\"", site.Html);
        site.Post(site.Field("btnSubmit"), Site.Fields(site.Field("txtAutoExtension"), "7"));
        Assert.Contains("Auto extension updated sucessfully", site.Html);
        Assert.Equal("7", Site.One("SELECT AutoExtension FROM SiteSetting WHERE SettingId = 1"));
        // Restores the original value so the shared SiteSetting row is not left at 7.
        site.Post(site.Field("btnSubmit"), Site.Fields(site.Field("txtAutoExtension"), before));
        site.Post(site.Field("ImgBack"));
        Assert.EndsWith("/adminpage.aspx", site.Url.AbsolutePath);
    }

    [Fact]
    public void AddTimeExtensionForSellerSavesAndListsTheSellersExtension()
    {
        // The seller's MemberId is looked up by login name because the dropdown values and the
        // Member row are keyed by it.
        string seller = Site.One("SELECT MemberId FROM Member WHERE IELoginName = 'h3_seller2'");
        var site = AdminTests.SignIn();
        site.Get("AddTimeExtensionForSeller.aspx");
        Assert.Contains(">H3 Second Seller Co</option>", site.Html);
        // The placeholder entries "Select Seller" and "Select Extension" count as no choice.
        site.Post("btnSubmit", Site.Fields("ddlSeller", "Select Seller", "ddlLastMinute", "5", "ddlExtension", "3"));
        Assert.Contains("Select Seller...!", site.Html);
        site.Post("btnSubmit", Site.Fields("ddlSeller", seller, "ddlLastMinute", "5", "ddlExtension", "Select Extension"));
        Assert.Contains("Select Extension...!", site.Html);
        site.Post("btnSubmit", Site.Fields("ddlSeller", seller, "ddlLastMinute", "5", "ddlExtension", "3"));
        Assert.Contains("Extension submitted successfully...!", site.Html);
        // The grid row after the save lists the seller's name, last-minute window 5 and extension
        // 3.
        Assert.Matches("H3 Second Seller Co</td><td[^>]*>5</td><td[^>]*>3</td>", site.Html);
        // Fires the status link of the grid row named gvTimeExtension$ctl02. The page then
        // preselects that row's seller in the dropdown.
        site.Post("gvTimeExtension$ctl02$lnkStatus", null, true);
        Assert.Contains("<option selected=\"selected\" value=\"" + seller + "\">", site.Html);
        // The two choices are stored on the seller's Member row as TimeExtn and Extn.
        Assert.Equal("5 3", Site.One("SELECT CONCAT(TimeExtn, ' ', Extn) FROM Member WHERE MemberId = " + seller));
        Assert.Equal("admin 127.0.0.1 " + seller + " - Seller wise last min Extention", LastTrack("Extention For Seller"));
    }

    [Fact]
    public void ExtendParticularExtendsTheTickedAuctions()
    {
        var site = AdminTests.SignIn();
        // Opened with H3E00001 in the query string, the page also lists another lot. This lets the
        // test check that only the ticked lot moves.
        site.Get("ExtendParticular.aspx?auctionid=H3E00001");
        Assert.Contains("H3 Live lot two", site.Html);
        // Empty minutes are refused as not greater than zero.
        site.Post("btnSubmit", Site.Fields("TxtMinutes", ""));
        Assert.Contains("Number of minutes extend must be greater than 0", site.Html);
        // The checkbox name is scraped from the HTML, since its full name is generated. The first
        // name ending in chkitem is taken.
        string box = System.Text.RegularExpressions.Regex.Match(site.Html, "name=\"([^\"]*chkitem)\"").Groups[1].Value;
        site.Post("btnSubmit", Site.Fields("TxtMinutes", "15", box, "on"));
        Assert.Contains("Time extended for auctionidsH3E00001,", site.Html);
        // The ticked lot's end moves from 12:00 by 15 minutes to 12:15, and its start and status
        // are kept. H3E00002 was not ticked and stays at 12:00.
        Assert.Equal("H3E00001=2030-03-01 10:00/12:15/New H3E00002=2030-03-01 10:00/12:00/New", Times("H3E00001", "H3E00002"));
    }

    /// <summary>
    /// Five flag pages share one flow. Each case gives the page, table, flag column, id and the
    /// remove button's name, which differs on Prebidlock.aspx.
    /// </summary>
    [Theory]
    [InlineData("RankVisibleflag.aspx", "Auction", "RankVisible", "H3A00001", "ibtnremoveflag")]
    [InlineData("Rankbiddingflagset.aspx", "Auction", "RankBidding", "H3A00001", "ibtnremoveflag")]
    [InlineData("Prebidlock.aspx", "Auction", "PrebidLock", "H3A00001", "Removeflag")]
    [InlineData("ManualBidAllow.aspx", "Auction", "ManualBidLock", "H3A00001", "ibtnremoveflag")]
    [InlineData("Biddernamevisibletobuyer.aspx", "RFQ", "BidderVisibleToBuyer", "H3R001", "ibtnremoveflag")]
    public void FlagPagesSetAndRemoveTheirFlagLogged(string page, string table, string column, string id, string remove)
    {
        // Reads the flag column for the id, keyed by RfqId on the RFQ table and by AuctionId
        // otherwise.
        string flag = "SELECT " + column + " FROM " + table + " WHERE " + (table == "RFQ" ? "RfqId" : "AuctionId") + " = '" + id + "'";
        var site = AdminTests.SignIn();
        site.Get(page);
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", ""));
        Assert.Contains("Please provide auctionid.", site.Html);
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", id));
        Assert.Contains("Auction updated successfully.!", site.Html);
        Assert.Equal("Y", Site.One(flag));
        // These pages log under a Pageflag equal to the column name, and the check reads no to-id.
        Assert.Equal("admin 127.0.0.1 " + id + " Y", Site.One("SELECT CONCAT_WS(' ', Username, ipaddress, AuctionidFrom, Flag) FROM AdminTrack WHERE Pageflag = '" + column + "' ORDER BY TrackId DESC LIMIT 1"));
        // Setting an already set flag is refused instead of logged again.
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", id));
        Assert.Contains("Lot Flag Already set", site.Html);
        site.Post(remove, Site.Fields("txtauctionid", id));
        Assert.Contains("Auction updated successfully.!", site.Html);
        Assert.Equal("N", Site.One(flag));
        // Removing a flag that is already N reports that no flag is set.
        site.Post(remove, Site.Fields("txtauctionid", id));
        Assert.Contains("No flag Set For Auction", site.Html);
    }

    [Fact]
    public void RankVisibleflagmultilineShowsAndHidesRankOfRfq()
    {
        var site = AdminTests.SignIn();
        site.Get("RankVisibleflagmultiline.aspx");
        // An empty id is refused before either action is tried.
        site.Post("btndisplay", Site.Fields("txtrfqid", ""));
        Assert.Contains("Please provide RQF ID.", site.Html);
        site.Post("btndisplay", Site.Fields("txtrfqid", "H3R001"));
        Assert.Contains("RANK MADE VISIBLE FOR GIVEN RFQ", site.Html);
        Assert.Equal("Y", Site.One("SELECT RankVisible FROM RFQ WHERE RfqId = 'H3R001'"));
        // The show action is logged with "-" as the to-id and Y as the flag.
        Assert.Equal("admin 127.0.0.1 H3R001 - Y", LastTrack("RankVisibleMulti"));
        site.Post("btnhide", Site.Fields("txtrfqid", "H3R001"));
        Assert.Contains("RANK HIDDEN FOR GIVEN RFQ", site.Html);
        Assert.Equal("N", Site.One("SELECT RankVisible FROM RFQ WHERE RfqId = 'H3R001'"));
    }

    [Fact]
    public void MyCurrentBidColumnIsShownHiddenAndReported()
    {
        var site = AdminTests.SignIn();
        site.Get("mycurrentbidhideon.aspx");
        // The status button checks for an empty id too.
        site.Post("btngetstatus", Site.Fields("txtrfqid", ""));
        Assert.Contains("ENTER RQF ID PLEASE.", site.Html);
        site.Post("btndisplay", Site.Fields("txtrfqid", "H3R001"));
        Assert.Contains("The column has been successfully made visible for this RFQ.", site.Html);
        Assert.Equal("Y", Site.One("SELECT MyCurrentBid FROM RFQ WHERE RfqId = 'H3R001'"));
        // The status report reads the MyCurrentBid flag just set, and later reports Hidden after
        // btnhide.
        site.Post("btngetstatus", Site.Fields("txtrfqid", "H3R001"));
        Assert.Contains("Currently Column is Displayed", site.Html);
        site.Post("btnhide", Site.Fields("txtrfqid", "H3R001"));
        Assert.Equal("N", Site.One("SELECT MyCurrentBid FROM RFQ WHERE RfqId = 'H3R001'"));
        site.Post("btngetstatus", Site.Fields("txtrfqid", "H3R001"));
        Assert.Contains("Currently Column is Hidden", site.Html);
    }

    [Fact]
    public void RfqwiseLowestColumnIsSetAndReported()
    {
        var site = AdminTests.SignIn();
        site.Get("Rfqwiselowestcolumnsetting.aspx");
        // An empty action choice is refused.
        site.Post("btnUpdate", Site.Fields("txtRfq", "H3R001", "ddlAction", ""));
        Assert.Contains("Please select an action from dropdown.", site.Html);
        site.Post("btnUpdate", Site.Fields("txtRfq", "H3R001", "ddlAction", "Display"));
        Assert.Contains("Status updated successfully.", site.Html);
        // Display is stored in LowestBidOnOff as 1, and Hide as 0.
        Assert.Equal("1", Site.One("SELECT LowestBidOnOff FROM RFQ WHERE RfqId = 'H3R001'"));
        site.Post("btnGetStatus", Site.Fields("txtRfq", "H3R001"));
        Assert.Contains("Currently Lowest Bid Dropdown Column is Displayed", site.Html);
        site.Post("btnUpdate", Site.Fields("txtRfq", "H3R001", "ddlAction", "Hide"));
        Assert.Equal("0", Site.One("SELECT LowestBidOnOff FROM RFQ WHERE RfqId = 'H3R001'"));
    }

    [Fact]
    public void RangeAuctionHideSellerHidesSellerOfRange()
    {
        var site = AdminTests.SignIn();
        site.Get("RangeAuctionHideSeller.aspx");
        // A From id greater than the To id is refused.
        site.Post("btnSubmit", Site.Fields("txtAuctionIdFrom", "H3A00004", "txtAuctionIdTo", "H3A00002", "ddlhidedisplay", "1"));
        Assert.Contains("Auction To must be greater than auctionid From", site.Html);
        site.Post("btnSubmit", Site.Fields("txtAuctionIdFrom", "H3A00002", "txtAuctionIdTo", "H3A00004", "ddlhidedisplay", "1"));
        Assert.Contains("Seller Name will be not displayed for this auction range", site.Html);
        // Hiding H3A00002..H3A00004 sets Y on those three. H3A00001, outside the range, stays N.
        Assert.Equal("N Y Y Y", string.Join(" ", Site.Query("SELECT HideSeller FROM Auction WHERE AuctionId BETWEEN 'H3A00001' AND 'H3A00004' ORDER BY AuctionId")));
        // Showing (0) on H3A00003..H3A00004 sets them back to N and leaves H3A00002 hidden.
        site.Post("btnSubmit", Site.Fields("txtAuctionIdFrom", "H3A00003", "txtAuctionIdTo", "H3A00004", "ddlhidedisplay", "0"));
        Assert.Contains("Seller Name will be displayed for this auction range", site.Html);
        Assert.Equal("N Y N N", string.Join(" ", Site.Query("SELECT HideSeller FROM Auction WHERE AuctionId BETWEEN 'H3A00001' AND 'H3A00004' ORDER BY AuctionId")));
    }

    [Fact]
    public void UpdateAuctionStausSetsDeletedForOneOrRange()
    {
        // GROUP_CONCAT returns one string of the Deleted flags in id order, so a single comparison
        // covers all four rows.
        string deleted = "SELECT GROUP_CONCAT(Deleted ORDER BY AuctionId SEPARATOR ' ') FROM Auction WHERE AuctionId BETWEEN 'H3A00001' AND 'H3A00004'";
        var site = AdminTests.SignIn();
        site.Get("UpdateAuctionStaus.aspx");
        // The range update needs both ids, so an empty To id is refused.
        site.Post("ibtnmultipleupdate", Site.Fields("txtauctionIdfrom", "H3A00002", "txtauctionidto", "", "ddlupdatestatus", "Y"));
        Assert.Contains("Please provide auctionid.", site.Html);
        site.Post("ibtnmultipleupdate", Site.Fields("txtauctionIdfrom", "H3A00002", "txtauctionidto", "H3A00004", "ddlupdatestatus", "Y"));
        Assert.Contains("Auction updated successfully.!", site.Html);
        Assert.Equal("N Y Y Y", Site.One(deleted));
        // The single update touches only H3A00003 and sets it back to N.
        site.Post("ibtnupdatesingle", Site.Fields("txtauctionid", "H3A00003", "ddlstatus", "N"));
        Assert.Contains("Auction updated successfully.!", site.Html);
        Assert.Equal("N Y N Y", Site.One(deleted));
    }
}
