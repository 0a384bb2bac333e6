-- Tables of a contract database <contract><letter> (tier "contract") that the programs query, as 008 Objects.Contract
-- maps them. Read by build-schema.sh with search_path set to the schema.

CREATE TABLE IF NOT EXISTS mulicontrols (
    cert_ctl character varying(9) NOT NULL,
    data_stuff character varying(200) NOT NULL,
    CONSTRAINT "PK_mulicontrols" PRIMARY KEY (cert_ctl)
);

CREATE TABLE IF NOT EXISTS rpcaccess (
    rpc character varying(6) NOT NULL,
    company character varying(1) NOT NULL,
    pc character varying(1) NOT NULL,
    secure_access_212 text NOT NULL,
    CONSTRAINT "PK_rpcaccess" PRIMARY KEY (rpc, company, pc)
);
