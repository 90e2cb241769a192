-- First-run data of the admin's live consoles: the canned messages (AdminMessage) that ManageMessages edits and that
-- AuctionMessage and the lot console (AuctionMultibidscreen2) offer to broadcast; both read the first one on opening.
INSERT INTO AdminMessage (MessageId, Name, Message) VALUES
 (1,'Welcome','Welcome to the auction. Bidding is open.'),
 (2,'Extended','The auction time has been extended.'),
 (3,'Closing','The auction closes soon. Please place your best bid.');
-- The standing common message to all bidders (MessageSender 0), id 1, which ManageCommonMessages never deletes; the page
-- adds the others from the grid's footer row, which it shows only over a grid that holds a row.
INSERT INTO CommonMessage (MessageId, MessageSender, AuctionId, Message) VALUES (1, 0, NULL, 'Welcome to the online auctions.');
