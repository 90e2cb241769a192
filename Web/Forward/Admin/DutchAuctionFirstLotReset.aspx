<%@ Page Language="C#" Inherits="Forward_Admin_DutchAuctionFirstLotReset" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dutch auction first lot reset</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Dutch Auction First Lot Reset</h2>
    RFQ ID <asp:TextBox ID="txtAuctionidFrom" runat="server" />
    <asp:ImageButton ID="ibtnsubmit" runat="server" AlternateText="Submit" ImageUrl="~/Images/blank.gif" OnClick="ibtnsubmit_Click" />
    <asp:ImageButton ID="ImgBack" runat="server" AlternateText="Back" ImageUrl="~/Images/blank.gif" OnClick="ImgBack_Click" />
    <asp:GridView ID="gvAucList" runat="server" OnDataBound="gvAucList_DataBound" />
    <table id="tbdetails" runat="server">
      <tr><td>First auction ID</td><td><asp:Label ID="lblauctionid" runat="server" /></td></tr>
      <tr><td>Status</td><td><asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem>Continue</asp:ListItem><asp:ListItem>Close</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>Start date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtContatDate" runat="server" />
        <asp:DropDownList ID="ddlHourst" runat="server"><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="ddlMinSt" runat="server"><asp:ListItem>00</asp:ListItem><asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>31</asp:ListItem><asp:ListItem>32</asp:ListItem><asp:ListItem>33</asp:ListItem><asp:ListItem>34</asp:ListItem><asp:ListItem>35</asp:ListItem><asp:ListItem>36</asp:ListItem><asp:ListItem>37</asp:ListItem><asp:ListItem>38</asp:ListItem><asp:ListItem>39</asp:ListItem><asp:ListItem>40</asp:ListItem><asp:ListItem>41</asp:ListItem><asp:ListItem>42</asp:ListItem><asp:ListItem>43</asp:ListItem><asp:ListItem>44</asp:ListItem><asp:ListItem>45</asp:ListItem><asp:ListItem>46</asp:ListItem><asp:ListItem>47</asp:ListItem><asp:ListItem>48</asp:ListItem><asp:ListItem>49</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>51</asp:ListItem><asp:ListItem>52</asp:ListItem><asp:ListItem>53</asp:ListItem><asp:ListItem>54</asp:ListItem><asp:ListItem>55</asp:ListItem><asp:ListItem>56</asp:ListItem><asp:ListItem>57</asp:ListItem><asp:ListItem>58</asp:ListItem><asp:ListItem>59</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="ddlAmPmSt" runat="server"><asp:ListItem>AM</asp:ListItem><asp:ListItem>PM</asp:ListItem></asp:DropDownList></td></tr>
      <tr><td>First lot time (min)</td><td><asp:TextBox ID="txtfirstdist" runat="server" /></td></tr>
      <tr><td>Other lots time (min)</td><td><asp:TextBox ID="TxtDist" runat="server" /></td></tr>
      <tr><td colspan="2"><asp:ImageButton ID="ibtnreset" runat="server" AlternateText="Reset" ImageUrl="~/Images/blank.gif" OnClick="ibtnreset_Click1" /></td></tr>
    </table>
  </form>
</body>
</html>
