-- Security levels are looked up by rpc across companies and profit centres.
CREATE INDEX IF NOT EXISTS ix_rpcaccess_rpc ON rpcaccess (rpc);
