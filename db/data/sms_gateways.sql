-- First-run data for the SMS the admin's registration sends: the gateway link of each sender id the code names,
-- pointing at the SMS gateway stand-in (stubs/sms_gateway.py) that run.sh starts on 127.0.0.1:2580 (run.sh points
-- it at SMS_PORT when that differs). The link ends just before the mobile number the code appends.
INSERT IGNORE INTO SmsApi (Sender, APIlink) VALUES
  ('STLDOT', 'http://127.0.0.1:2580/sms?mobile='),
  ('ZENLENO', 'http://127.0.0.1:2580/sms?mobile=');
