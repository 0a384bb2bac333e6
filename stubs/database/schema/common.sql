-- Tables of a common database cdb<contract> (tier "common") that the programs query, as 008 Objects.Common maps them.
-- Read by build-schema.sh with search_path set to the schema.

CREATE TABLE IF NOT EXISTS cdb_controls (
    ctl text NOT NULL,
    seq integer NOT NULL,
    CONSTRAINT "PK_cdb_controls" PRIMARY KEY (ctl, seq)
);

CREATE TABLE IF NOT EXISTS cdb_mulicontrols (
    cert_ctl character varying(9) NOT NULL,
    data_stuff character varying(200) NOT NULL,
    CONSTRAINT "PK_cdb_mulicontrols" PRIMARY KEY (cert_ctl)
);

CREATE TABLE IF NOT EXISTS cdb_processes (
    pid bigint NOT NULL,
    rpc character varying(6),
    database character varying(1),
    prog character varying(6),
    CONSTRAINT "PK_cdb_processes" PRIMARY KEY (pid)
);

CREATE TABLE IF NOT EXISTS cdb_rpcs (
    rpc character varying(6) NOT NULL,
    surname character varying(25),
    given_name character varying(25),
    display_rpc character varying(6),
    titlex character varying(10),
    short_name character varying(20),
    address1 character varying(40),
    address2 character varying(40),
    town character varying(30),
    state character varying(10),
    postcode character varying(10),
    country character varying(20),
    country_222 character varying(3),
    region_221 character varying(2),
    rego_point_225 character varying(2),
    phone character varying(20),
    mobile character varying(20),
    email character varying(55),
    alternate_email character varying(55),
    email_redirect character varying(55),
    employee_fl character varying(1),
    login character varying(1),
    current_password text,
    previous_password text,
    password_date timestamp with time zone,
    password_reset_fl character varying(1),
    uid numeric(5,0),
    pub_cal_url character varying(55),
    free_busy_url character varying(55),
    print_method character varying(1),
    default_printer numeric(3,0),
    duplexing character varying(1),
    display_secure character varying(1),
    geo_type1_224 character varying(3),
    geo_loc1 character varying(20),
    geo_type2_224 character varying(3),
    geo_loc2 character varying(20),
    sort1_644 character varying(1),
    sort2_645 character varying(2),
    sort3_646 character varying(3),
    other_name character varying(40),
    current_database character varying(6),
    video_fl character varying(1),
    sms_delivery character varying(1),
    sms_timing_default_781 character varying(2),
    presence_227 character varying(1),
    absent_from_date date,
    return_date date,
    CONSTRAINT "PK_cdb_rpcs" PRIMARY KEY (rpc)
);
