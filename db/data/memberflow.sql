-- First-run data for the member's way in: the single row of site-wide switches (OTP step, SMS ...) that the
-- sign-in pages read; INSERT IGNORE as other data may add the same row.
INSERT IGNORE INTO SiteSetting (SettingId) VALUES (1);
