-- A user's groups are looked up by uid.
CREATE INDEX IF NOT EXISTS ix_usergroups_uid ON usergroups (uid);
