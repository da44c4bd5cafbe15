-- The translation memory container schema (PostgreSQL): the tables every container has, the composite types the
-- storage passes batches in, and the container-wide procedures. Each memory gets its own tables and procedures from
-- CreateTMSchemaPgsql.sql. Commands are separated by lines that hold only GO.

CREATE TABLE parameters (
    tm_id integer NOT NULL DEFAULT 0,
    name varchar(128) NOT NULL,
    value text,
    PRIMARY KEY (tm_id, name)
)
GO
CREATE TABLE translation_memories (
    id serial PRIMARY KEY,
    guid uuid NOT NULL UNIQUE,
    name varchar(255) NOT NULL UNIQUE,
    source_language varchar(32) NOT NULL,
    target_language varchar(32) NOT NULL,
    copyright text,
    description text,
    settings integer NOT NULL DEFAULT 0,
    creation_user varchar(255),
    creation_date timestamptz NOT NULL,
    expiration_date timestamptz,
    fuzzy_indexes integer NOT NULL,
    fga_support integer NOT NULL DEFAULT 0,
    data_version integer NOT NULL DEFAULT 1,
    text_context_match_type integer NOT NULL DEFAULT 1,
    id_context_match smallint NOT NULL DEFAULT 0,
    aligner_definition bytea,
    last_recompute_date timestamptz,
    last_recompute_size integer
)
GO
CREATE TABLE resources (
    id serial PRIMARY KEY,
    guid uuid NOT NULL UNIQUE,
    type integer NOT NULL,
    language varchar(32),
    data bytea
)
GO
CREATE TABLE tm_resources (
    tm_id integer NOT NULL REFERENCES translation_memories(id) ON DELETE CASCADE,
    resource_id integer NOT NULL REFERENCES resources(id) ON DELETE CASCADE,
    PRIMARY KEY (tm_id, resource_id)
)
GO
CREATE TYPE tuidhashes AS (sourcehash bigint, targethash bigint)
GO
CREATE TYPE tudata7 AS (guid uuid, id integer, source_hash bigint, target_hash bigint, source_segment text, target_segment text,
    creation_date timestamptz, creation_user varchar, change_date timestamptz, change_user varchar, last_used_date timestamptz,
    last_used_user varchar, usage_counter integer, source_token_data bytea, target_token_data bytea, alignment_data bytea,
    align_model_date timestamptz, insert_date timestamptz, relaxed_hash bigint, serialization_version integer, source_tags bytea,
    target_tags bytea, importtype integer, format integer, origin integer, confirmationlevel integer, delete_fi1 smallint,
    delete_fi2 smallint, delete_fi4 smallint, delete_fi8 smallint, delete_fragments smallint, delete_contexts smallint,
    delete_idcontexts smallint, delete_attribs smallint)
GO
CREATE TYPE tufeatures2 AS (guid uuid, feature integer, length integer, type integer)
GO
CREATE TYPE tustringattributes AS (guid uuid, attribute_id integer, value text)
GO
CREATE TYPE tunumericattributes AS (guid uuid, attribute_id integer, value integer)
GO
CREATE TYPE tudateattributes2 AS (guid uuid, attribute_id integer, value timestamptz)
GO
CREATE TYPE tucontexts AS (guid uuid, context1 bigint, context2 bigint)
GO
CREATE TYPE tuidcontexts AS (guid uuid, idcontext text)
GO
CREATE TYPE filterparams AS (value text, type text)
GO
CREATE TYPE tuidwithcontext AS (id integer, context1 bigint)
GO
CREATE TYPE fuzzysearchinfo AS (segmentix integer, feature integer)
GO
CREATE TYPE fuzzyindexdata AS (feature integer, translation_unit_id integer)
GO
CREATE TYPE updatetudata2 AS (id integer, source_hash bigint, source_text text, target_hash bigint, target_text text,
    source_token_data bytea, target_token_data bytea, relaxed_hash bigint, source_tags bytea, target_tags bytea)
GO
CREATE TYPE groupedtuids AS (tuid integer, groupid integer)
GO
CREATE TYPE tualignmentdata2 AS (tuid integer, data bytea, align_model_date timestamptz, insert_date timestamptz, hashes bigint[])
GO
CREATE TYPE turow2 AS (id integer, guid uuid, source_hash bigint, source_segment text, target_hash bigint, target_segment text,
    creation_date timestamptz, creation_user varchar, change_date timestamptz, change_user varchar, last_used_date timestamptz,
    last_used_user varchar, usage_counter integer, source_token_data bytea, target_token_data bytea, serialization_version integer,
    source_tags bytea, target_tags bytea, format smallint, origin smallint, confirmationlevel smallint, insert_date timestamptz)
GO
CREATE TYPE contextrow AS (translation_unit_id integer, context1 bigint, context2 bigint)
GO
CREATE TYPE idcontextrow AS (translation_unit_id integer, idcontext text)
GO
CREATE TYPE contextcontentrow AS (translation_unit_id integer, context1 bigint, context2 bigint, context1_segment text,
    context1_tags bytea, context1_token_data bytea, context2_segment text, context2_tags bytea, context2_token_data bytea,
    context1_serialization_version integer, context2_serialization_version integer)
GO
CREATE TYPE stringattribrow AS (translation_unit_id integer, attribute_id integer, value text)
GO
CREATE TYPE numericattribrow AS (translation_unit_id integer, attribute_id integer, value integer)
GO
CREATE TYPE datetimeattribrow2 AS (translation_unit_id integer, attribute_id integer, value timestamptz)
GO
CREATE TYPE picklistattribrow AS (translation_unit_id integer, value integer)
GO
CREATE TYPE alignmentdatarow2 AS (translation_unit_id integer, alignment_data bytea, align_model_date timestamptz, insert_date timestamptz)
GO
CREATE TYPE tuswithmetadata2 AS (tus turow2[], contexts contextrow[], idcontexts idcontextrow[], contextcontents contextcontentrow[],
    stringattribs stringattribrow[], numericattribs numericattribrow[], datetimeattribs datetimeattribrow2[], picklistattribs picklistattribrow[])
GO
CREATE TYPE batchfuzzyresult AS (segmentix integer, tuid integer)
GO
CREATE TYPE tuiddtamatch AS (tuid integer, fragmenthash bigint)
GO
CREATE TYPE attributes AS (guid uuid, name text, type integer)
GO
CREATE TYPE picklistvalues AS (guid uuid, value text, attribute_id integer)
GO
CREATE FUNCTION get_parameter(par_name varchar, par_tm_id integer DEFAULT 0) RETURNS text
LANGUAGE sql STABLE AS $$
    SELECT value FROM parameters WHERE name = par_name AND tm_id = coalesce(par_tm_id, 0)
$$
GO
CREATE PROCEDURE set_parameter(par_name varchar, par_value text, par_tm_id integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
    -- An empty value clears the parameter, so that its default applies again.
    IF par_value IS NULL OR par_value = '' THEN
        DELETE FROM parameters WHERE name = par_name AND tm_id = coalesce(par_tm_id, 0);
    ELSE
        INSERT INTO parameters (tm_id, name, value) VALUES (coalesce(par_tm_id, 0), par_name, par_value)
        ON CONFLICT (tm_id, name) DO UPDATE SET value = EXCLUDED.value;
    END IF;
END
$$
GO
CREATE FUNCTION get_version_and_check_type_cache2(OUT current_version text, OUT type_cache_check turow2[])
LANGUAGE sql STABLE AS $$
    SELECT (SELECT value FROM parameters WHERE name = 'VERSION' AND tm_id = 0), ARRAY[]::turow2[]
$$
GO
CREATE FUNCTION get_tms2(par_id integer DEFAULT NULL, par_name varchar DEFAULT NULL)
RETURNS TABLE (id integer, guid uuid, name varchar, source_language varchar, target_language varchar, copyright text,
    description text, settings integer, creation_user varchar, creation_date timestamptz, expiration_date timestamptz,
    fuzzy_indexes integer, fga_support integer, data_version integer, text_context_match_type integer, id_context_match smallint)
LANGUAGE sql STABLE AS $$
    SELECT t.id, t.guid, t.name, t.source_language, t.target_language, t.copyright, t.description, t.settings,
        t.creation_user, t.creation_date, t.expiration_date, t.fuzzy_indexes, t.fga_support, t.data_version,
        t.text_context_match_type, t.id_context_match
    FROM translation_memories t
    WHERE (par_id IS NULL OR t.id = par_id) AND (par_name IS NULL OR t.name = par_name)
    ORDER BY t.id
$$
GO
CREATE FUNCTION get_tms_by_resource2(par_resource_id integer)
RETURNS SETOF integer
LANGUAGE sql STABLE AS $$
    SELECT tm_id FROM tm_resources WHERE resource_id = par_resource_id ORDER BY tm_id
$$
GO
CREATE FUNCTION add_tm2(par_guid uuid, par_name varchar, par_src_lang varchar, par_trg_lang varchar, par_copyright varchar,
    par_description varchar, par_settings integer, par_cru varchar, par_crd timestamptz, par_fuzzy_indexes integer,
    par_fga_support integer, par_data_version integer, par_text_context_match_type integer, par_id_context_match smallint,
    par_expd timestamptz DEFAULT NULL)
RETURNS integer
LANGUAGE sql AS $$
    INSERT INTO translation_memories (guid, name, source_language, target_language, copyright, description, settings,
        creation_user, creation_date, expiration_date, fuzzy_indexes, fga_support, data_version, text_context_match_type, id_context_match)
    VALUES (par_guid, par_name, par_src_lang, par_trg_lang, par_copyright, par_description, par_settings, par_cru, par_crd,
        par_expd, par_fuzzy_indexes, par_fga_support, par_data_version, par_text_context_match_type, par_id_context_match)
    RETURNING id
$$
GO
CREATE FUNCTION update_tm2(par_id integer, par_guid uuid, par_name varchar, par_src_lang varchar, par_trg_lang varchar,
    par_copyright varchar, par_description varchar, par_settings integer, par_cru varchar, par_crd timestamptz,
    par_fuzzy_indexes integer, par_fga_support integer, par_data_version integer, par_expd timestamptz DEFAULT NULL)
RETURNS SETOF integer
LANGUAGE sql AS $$
    UPDATE translation_memories SET guid = par_guid, name = par_name, source_language = par_src_lang,
        target_language = par_trg_lang, copyright = par_copyright, description = par_description, settings = par_settings,
        creation_user = par_cru, creation_date = par_crd, expiration_date = par_expd, fuzzy_indexes = par_fuzzy_indexes,
        fga_support = par_fga_support, data_version = par_data_version
    WHERE id = par_id
    RETURNING id
$$
GO
CREATE FUNCTION tm_dropschema_v2(par_tmid integer)
RETURNS TABLE (object_name text, object_type text)
LANGUAGE plpgsql AS $$
DECLARE
    r record;
BEGIN
    -- Drops the memory's own procedures and tables (their names end in _<id>) and reports each.
    FOR r IN SELECT p.oid::regprocedure AS sig, p.proname::text AS pname, p.prokind
             FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
             WHERE n.nspname = current_schema() AND p.proname ~ ('_' || par_tmid || '$') LOOP
        IF r.prokind = 'p' THEN
            EXECUTE format('DROP PROCEDURE %s', r.sig);
        ELSE
            EXECUTE format('DROP FUNCTION %s', r.sig);
        END IF;
        object_name := r.pname; object_type := 'function';
        RETURN NEXT;
    END LOOP;
    FOR r IN SELECT c.relname::text AS tname FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
             WHERE n.nspname = current_schema() AND c.relkind = 'r' AND c.relname ~ ('_' || par_tmid || '$') LOOP
        EXECUTE format('DROP TABLE IF EXISTS %I CASCADE', r.tname);
        object_name := r.tname; object_type := 'table';
        RETURN NEXT;
    END LOOP;
END
$$
GO
CREATE FUNCTION delete_tm(par_id integer) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    n integer;
BEGIN
    PERFORM tm_dropschema_v2(par_id);
    DELETE FROM parameters WHERE tm_id = par_id;
    DELETE FROM translation_memories WHERE id = par_id;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$
GO
CREATE FUNCTION tm_cleanup_v2()
RETURNS TABLE (object_name text, object_type text)
LANGUAGE plpgsql AS $$
DECLARE
    r record;
BEGIN
    -- Drops the per-memory objects of memories that no longer exist.
    FOR r IN SELECT DISTINCT substring(c.relname from '_([0-9]+)$')::integer AS tmid FROM pg_class c
             JOIN pg_namespace n ON n.oid = c.relnamespace
             WHERE n.nspname = current_schema() AND c.relkind = 'r' AND c.relname ~ '^translation_units_[0-9]+$' LOOP
        IF NOT EXISTS (SELECT 1 FROM translation_memories WHERE id = r.tmid) THEN
            RETURN QUERY SELECT * FROM tm_dropschema_v2(r.tmid);
        END IF;
    END LOOP;
END
$$
GO
CREATE FUNCTION get_resources(par_id integer DEFAULT NULL, par_tm_id integer DEFAULT NULL)
RETURNS TABLE (id integer, guid uuid, type integer, language varchar, data bytea)
LANGUAGE sql STABLE AS $$
    SELECT r.id, r.guid, r.type, r.language, r.data FROM resources r
    WHERE (par_id IS NULL OR r.id = par_id)
      AND (par_tm_id IS NULL OR EXISTS (SELECT 1 FROM tm_resources x WHERE x.resource_id = r.id AND x.tm_id = par_tm_id))
    ORDER BY r.id
$$
GO
CREATE FUNCTION add_resource(par_type integer, par_data bytea, par_guid uuid, par_language varchar DEFAULT NULL)
RETURNS integer
LANGUAGE sql AS $$
    INSERT INTO resources (guid, type, language, data) VALUES (par_guid, par_type, par_language, par_data) RETURNING id
$$
GO
CREATE FUNCTION update_resource(par_id integer, par_data bytea) RETURNS SETOF integer
LANGUAGE sql AS $$
    UPDATE resources SET data = par_data WHERE id = par_id RETURNING id
$$
GO
CREATE FUNCTION delete_resource(par_id integer) RETURNS SETOF integer
LANGUAGE sql AS $$
    DELETE FROM resources WHERE id = par_id RETURNING id
$$
GO
CREATE PROCEDURE add_tm_resource(par_tm_id integer, par_resource_id integer)
LANGUAGE sql AS $$
    INSERT INTO tm_resources (tm_id, resource_id) VALUES (par_tm_id, par_resource_id)
$$
GO
CREATE FUNCTION delete_tm_resource(par_tm_id integer, par_resource_id integer) RETURNS SETOF integer
LANGUAGE sql AS $$
    DELETE FROM tm_resources WHERE tm_id = par_tm_id AND resource_id = par_resource_id RETURNING tm_id
$$
