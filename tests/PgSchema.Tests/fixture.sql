-- Test fixture: creates at least one user object of every catalog kind the schema-snapshot tool reads (PostgreSQL 15).

-- Roles are cluster-wide: create them idempotently (tolerates concurrent runs too).
DO $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'fixture_role') THEN
        BEGIN
            CREATE ROLE fixture_role NOLOGIN;
        EXCEPTION WHEN duplicate_object OR unique_violation THEN NULL;
        END;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'fixture_member') THEN
        BEGIN
            CREATE ROLE fixture_member NOLOGIN;
        EXCEPTION WHEN duplicate_object OR unique_violation THEN NULL;
        END;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_auth_members m
                   JOIN pg_roles r ON r.oid = m.roleid
                   JOIN pg_roles u ON u.oid = m.member
                   WHERE r.rolname = 'fixture_role' AND u.rolname = 'fixture_member') THEN
        GRANT fixture_role TO fixture_member;
    END IF;
END
$$;
COMMENT ON ROLE fixture_role IS 'fixture role';

-- Schema
CREATE SCHEMA fixture;
COMMENT ON SCHEMA fixture IS 'fixture schema';

-- Extension (contrib) installed in the fixture schema
CREATE EXTENSION citext SCHEMA fixture;
CREATE EXTENSION postgres_fdw SCHEMA fixture;

-- Enum, composite type, domain, range
CREATE TYPE fixture.fixture_mood AS ENUM ('sad', 'ok', 'happy');
CREATE TYPE fixture.fixture_point AS (x integer, y integer);
CREATE DOMAIN fixture.fixture_posint AS integer CHECK (VALUE > 0);
CREATE TYPE fixture.fixture_floatrange AS RANGE (subtype = float8, subtype_diff = float8mi);

-- Collation
CREATE COLLATION fixture.fixture_coll FROM "C";

-- Tables
CREATE TABLE fixture.fixture_parent (
    id          integer GENERATED ALWAYS AS IDENTITY,
    code        text NOT NULL,
    name        text COLLATE fixture.fixture_coll,
    mood        fixture.fixture_mood DEFAULT 'ok',
    created_at  timestamptz NOT NULL DEFAULT now(),
    CONSTRAINT fixture_parent_pk PRIMARY KEY (id),
    CONSTRAINT fixture_parent_code_uq UNIQUE (code),
    CONSTRAINT fixture_parent_code_ck CHECK (length(code) > 0)
);
COMMENT ON TABLE fixture.fixture_parent IS 'parent table';
COMMENT ON COLUMN fixture.fixture_parent.code IS 'business code';

CREATE TABLE fixture.fixture_child (
    id         serial PRIMARY KEY,
    parent_id  integer NOT NULL REFERENCES fixture.fixture_parent (id) ON DELETE CASCADE,
    qty        fixture.fixture_posint DEFAULT 1,
    pos        fixture.fixture_point,
    note       fixture.citext
);

CREATE TABLE fixture.fixture_child_ext (
    extra text DEFAULT 'x'
) INHERITS (fixture.fixture_child);

CREATE TABLE fixture.fixture_measure (
    logdate  date NOT NULL,
    value    integer
) PARTITION BY RANGE (logdate);
CREATE TABLE fixture.fixture_measure_2024 PARTITION OF fixture.fixture_measure
    FOR VALUES FROM ('2024-01-01') TO ('2025-01-01');

-- Explicit sequence (name must not match '_seq\d*$')
CREATE SEQUENCE fixture.fixture_counter START 100 INCREMENT 5;

-- Indexes: expression, INCLUDE, non-default operator class
CREATE INDEX fixture_parent_lower_name_idx ON fixture.fixture_parent (lower(name));
CREATE INDEX fixture_child_parent_incl_idx ON fixture.fixture_child (parent_id) INCLUDE (qty);
CREATE INDEX fixture_parent_code_pattern_idx ON fixture.fixture_parent (code text_pattern_ops);
CREATE INDEX fixture_parent_coalesce_idx ON fixture.fixture_parent (coalesce(name, code), lower(code));

-- Functions (IN args with default; OUT/INOUT args), procedure
CREATE FUNCTION fixture.fixture_add(a integer, b integer DEFAULT 1)
RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT a + b $$;
COMMENT ON FUNCTION fixture.fixture_add(integer, integer) IS 'adds two ints';

CREATE FUNCTION fixture.fixture_divmod(IN a integer, INOUT b integer, OUT q integer, OUT r integer)
LANGUAGE plpgsql AS $$
BEGIN
    q := a / b;
    r := a % b;
END
$$;

CREATE FUNCTION fixture.fixture_label(p_name text DEFAULT concat('a', 'b'), p_count integer DEFAULT coalesce(2, abs(3)), p_tags text[] DEFAULT ARRAY['x', 'y'])
RETURNS text LANGUAGE sql AS $$ SELECT p_name || p_count || array_to_string(p_tags, ',') $$;

CREATE PROCEDURE fixture.fixture_touch(p_code text)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE fixture.fixture_parent SET created_at = now() WHERE code = p_code;
END
$$;

-- Trigger function and triggers, one with a WHEN condition
CREATE FUNCTION fixture.fixture_set_created() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
    NEW.created_at := now();
    RETURN NEW;
END
$$;
CREATE TRIGGER fixture_parent_bi BEFORE INSERT ON fixture.fixture_parent
    FOR EACH ROW EXECUTE FUNCTION fixture.fixture_set_created();
CREATE TRIGGER fixture_parent_bu BEFORE UPDATE ON fixture.fixture_parent
    FOR EACH ROW WHEN (OLD.code IS DISTINCT FROM NEW.code) EXECUTE FUNCTION fixture.fixture_set_created();

-- Views and materialized view
CREATE VIEW fixture.fixture_parent_v AS
    SELECT p.id, p.code, count(c.id) AS children
    FROM fixture.fixture_parent p LEFT JOIN fixture.fixture_child c ON c.parent_id = p.id
    GROUP BY p.id, p.code;
COMMENT ON VIEW fixture.fixture_parent_v IS 'parents with child count';
CREATE MATERIALIZED VIEW fixture.fixture_parent_mv AS
    SELECT id, code FROM fixture.fixture_parent;

-- Aggregate
CREATE FUNCTION fixture.fixture_sum_sfunc(state integer, val integer)
RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(state, 0) + coalesce(val, 0) $$;
CREATE AGGREGATE fixture.fixture_sum(integer) (
    SFUNC = fixture.fixture_sum_sfunc,
    STYPE = integer,
    INITCOND = '0'
);

-- Operator on a user function, operator family
CREATE FUNCTION fixture.fixture_point_eq(fixture.fixture_point, fixture.fixture_point)
RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1.x = $2.x AND $1.y = $2.y $$;
CREATE OPERATOR fixture.=== (
    LEFTARG = fixture.fixture_point,
    RIGHTARG = fixture.fixture_point,
    FUNCTION = fixture.fixture_point_eq,
    COMMUTATOR = OPERATOR(fixture.===)
);
CREATE OPERATOR FAMILY fixture.fixture_opf USING btree;

-- Cast between a user type and another type
CREATE CAST (fixture.fixture_mood AS text) WITH INOUT AS ASSIGNMENT;

-- Conversion
CREATE CONVERSION fixture.fixture_latin1_to_utf8 FOR 'LATIN1' TO 'UTF8' FROM iso8859_1_to_utf8;

-- Statistics
CREATE STATISTICS fixture.fixture_parent_stats (dependencies) ON code, name FROM fixture.fixture_parent;

-- Text search: parser, template, dictionary, configuration
CREATE TEXT SEARCH PARSER fixture.fixture_parser (
    START = prsd_start,
    GETTOKEN = prsd_nexttoken,
    END = prsd_end,
    LEXTYPES = prsd_lextype,
    HEADLINE = prsd_headline
);
CREATE TEXT SEARCH TEMPLATE fixture.fixture_template (
    INIT = dsimple_init,
    LEXIZE = dsimple_lexize
);
CREATE TEXT SEARCH DICTIONARY fixture.fixture_dict (
    TEMPLATE = fixture.fixture_template,
    ACCEPT = true
);
CREATE TEXT SEARCH CONFIGURATION fixture.fixture_tsconfig (PARSER = fixture.fixture_parser);
ALTER TEXT SEARCH CONFIGURATION fixture.fixture_tsconfig
    ADD MAPPING FOR asciiword, word WITH fixture.fixture_dict;

-- Access method. The handler is wrapped in the fixture schema because the
-- tool's pg_am query skips access methods whose handler lives in pg_catalog.
CREATE FUNCTION fixture.fixture_heap_handler(internal) RETURNS table_am_handler
    LANGUAGE internal AS 'heap_tableam_handler';
CREATE ACCESS METHOD fixture_heap TYPE TABLE HANDLER fixture.fixture_heap_handler;

-- Foreign data wrapper, server, user mapping, foreign table
CREATE FOREIGN DATA WRAPPER fixture_fdw;
CREATE SERVER fixture_server FOREIGN DATA WRAPPER fixture_fdw OPTIONS (host 'localhost');
CREATE USER MAPPING FOR fixture_role SERVER fixture_server OPTIONS (user 'remote_user');
CREATE FOREIGN TABLE fixture.fixture_remote (
    id   integer NOT NULL,
    name text
) SERVER fixture_server OPTIONS (table_name 'remote');

-- Row level security and a policy for a role
ALTER TABLE fixture.fixture_child ENABLE ROW LEVEL SECURITY;
CREATE POLICY fixture_child_pol ON fixture.fixture_child
    FOR SELECT TO fixture_role USING (qty > 0);

-- Privileges
GRANT USAGE ON SCHEMA fixture TO fixture_role;
GRANT SELECT, INSERT ON fixture.fixture_parent TO fixture_role;
GRANT EXECUTE ON FUNCTION fixture.fixture_add(integer, integer) TO fixture_role;

-- Publication and subscription (never connects; slot_name = NONE so it can be dropped offline)
CREATE PUBLICATION fixture_pub FOR TABLE fixture.fixture_parent;
CREATE SUBSCRIPTION fixture_sub CONNECTION 'dbname=nonexistent' PUBLICATION fixture_pub
    WITH (connect = false, slot_name = NONE);

-- Event trigger (created last so it does not fire for the statements above)
CREATE FUNCTION fixture.fixture_on_ddl() RETURNS event_trigger
LANGUAGE plpgsql AS $$
BEGIN
    NULL;
END
$$;
CREATE EVENT TRIGGER fixture_ddl_end ON ddl_command_end
    EXECUTE FUNCTION fixture.fixture_on_ddl();
