-- The session views list a user's processes by rpc.
CREATE INDEX IF NOT EXISTS ix_cdb_processes_rpc ON cdb_processes (rpc);
