// Namespaces that files of the first commit name in their using lines but take nothing from: other names of this
// program's own layers (the data access is DataLayer.Dataaccess).
namespace DataAccess { }
namespace Zenleno.DataAccess { }
namespace Utilities { }
namespace tenderauction { }
namespace supplierauction { }
namespace AuctionDAO { }
namespace AuctionWeb.Auction.WebService { }
