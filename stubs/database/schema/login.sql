-- Tables of the login database (tier "login"), shaped as libnss-pgsql reads them; the columns the programs map
-- (008 Objects.Login) are among them. Read by build-schema.sh with search_path set to the schema.
CREATE TABLE IF NOT EXISTS group_table (
    gid integer PRIMARY KEY,
    groupname character varying(64) NOT NULL UNIQUE,
    passwd character varying(128) NOT NULL DEFAULT 'x'
);

CREATE TABLE IF NOT EXISTS passwd_table (
    uid integer PRIMARY KEY,
    username character varying(64) NOT NULL UNIQUE,
    gid integer NOT NULL,
    gecos character varying(128) NOT NULL DEFAULT '',
    homedir character varying(256) NOT NULL,
    shell character varying(64) NOT NULL DEFAULT '/bin/bash',
    passwd character varying(128) NOT NULL DEFAULT 'x'
);

CREATE TABLE IF NOT EXISTS shadow_table (
    username character varying(64) PRIMARY KEY,
    passwd character varying(128) NOT NULL,
    lastchange integer
);

CREATE TABLE IF NOT EXISTS usergroups (
    gid integer NOT NULL REFERENCES group_table (gid) ON DELETE RESTRICT,
    uid integer NOT NULL REFERENCES passwd_table (uid) ON DELETE RESTRICT,
    PRIMARY KEY (gid, uid)
);
