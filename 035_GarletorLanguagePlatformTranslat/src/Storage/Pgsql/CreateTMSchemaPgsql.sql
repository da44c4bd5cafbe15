-- The objects of one translation memory; %% stands for the memory's id. The script runs as one command.
-- Unit rows, their fuzzy index features (type: the FuzzyIndexes bit; length: how many features the unit's side has),
-- fields and picklist values, field values of units, and text and id contexts.

CREATE TABLE translation_units_%% (
    id serial PRIMARY KEY,
    guid uuid NOT NULL UNIQUE,
    source_hash bigint NOT NULL,
    source_segment text NOT NULL,
    target_hash bigint NOT NULL,
    target_segment text NOT NULL,
    relaxed_hash bigint,
    creation_date timestamptz NOT NULL,
    creation_user varchar(255),
    change_date timestamptz NOT NULL,
    change_user varchar(255),
    last_used_date timestamptz NOT NULL,
    last_used_user varchar(255),
    usage_counter integer NOT NULL DEFAULT 0,
    source_token_data bytea,
    target_token_data bytea,
    alignment_data bytea,
    align_model_date timestamptz,
    insert_date timestamptz,
    serialization_version integer NOT NULL DEFAULT 1,
    source_tags bytea,
    target_tags bytea,
    format smallint NOT NULL DEFAULT 0,
    origin smallint NOT NULL DEFAULT 0,
    confirmationlevel smallint NOT NULL DEFAULT 0,
    tokenization_sig_hash bigint
);
CREATE INDEX translation_units_source_hash_%% ON translation_units_%% (source_hash);

CREATE TABLE fuzzy_data_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    type integer NOT NULL,
    feature integer NOT NULL,
    length integer NOT NULL
);
CREATE INDEX fuzzy_data_feature_%% ON fuzzy_data_%% (type, feature);
CREATE INDEX fuzzy_data_tu_%% ON fuzzy_data_%% (translation_unit_id);

CREATE TABLE attributes_%% (
    id serial PRIMARY KEY,
    guid uuid NOT NULL UNIQUE,
    name varchar(400) NOT NULL UNIQUE,
    type integer NOT NULL
);

CREATE TABLE picklist_values_%% (
    id serial PRIMARY KEY,
    guid uuid NOT NULL UNIQUE,
    attribute_id integer NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value varchar(400) NOT NULL,
    UNIQUE (attribute_id, value)
);

CREATE TABLE string_attributes_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id integer NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value text NOT NULL
);
CREATE INDEX string_attributes_tu_%% ON string_attributes_%% (translation_unit_id);

CREATE TABLE numeric_attributes_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id integer NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value integer NOT NULL
);
CREATE INDEX numeric_attributes_tu_%% ON numeric_attributes_%% (translation_unit_id);

CREATE TABLE date_attributes_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id integer NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value timestamptz NOT NULL
);
CREATE INDEX date_attributes_tu_%% ON date_attributes_%% (translation_unit_id);

CREATE TABLE picklist_attributes_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    picklist_value_id integer NOT NULL REFERENCES picklist_values_%%(id) ON DELETE CASCADE
);
CREATE INDEX picklist_attributes_tu_%% ON picklist_attributes_%% (translation_unit_id);

CREATE TABLE contexts_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    context1 bigint NOT NULL,
    context2 bigint NOT NULL
);
CREATE INDEX contexts_tu_%% ON contexts_%% (translation_unit_id);

CREATE TABLE idcontexts_%% (
    translation_unit_id integer NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    idcontext text NOT NULL
);
CREATE INDEX idcontexts_tu_%% ON idcontexts_%% (translation_unit_id);

-- The units of the ids, in the given order, with (when asked for) their field values and contexts.
CREATE FUNCTION tu_rows_%%(par_ids integer[], par_needattribs integer, par_returnidcontext integer,
    OUT par_tus turow2[], OUT par_contexts contextrow[], OUT par_idcontexts idcontextrow[],
    OUT par_contextcontents contextcontentrow[], OUT par_stringattribs stringattribrow[], OUT par_numericattribs numericattribrow[],
    OUT par_datetimeattribs datetimeattribrow2[], OUT par_picklistattribs picklistattribrow[], OUT par_alignmentdatas alignmentdatarow2[])
LANGUAGE plpgsql STABLE AS $$
BEGIN
    SELECT coalesce(array_agg(ROW(t.id, t.guid, t.source_hash, t.source_segment, t.target_hash, t.target_segment,
            t.creation_date, t.creation_user, t.change_date, t.change_user, t.last_used_date, t.last_used_user,
            t.usage_counter, t.source_token_data, t.target_token_data, t.serialization_version, t.source_tags,
            t.target_tags, t.format, t.origin, t.confirmationlevel, t.insert_date)::turow2 ORDER BY x.ord), ARRAY[]::turow2[])
        INTO par_tus
        FROM unnest(par_ids) WITH ORDINALITY AS x(id, ord) JOIN translation_units_%% t ON t.id = x.id;
    SELECT coalesce(array_agg(ROW(c.translation_unit_id, c.context1, c.context2)::contextrow), ARRAY[]::contextrow[])
        INTO par_contexts FROM contexts_%% c WHERE c.translation_unit_id = ANY(par_ids);
    par_idcontexts := ARRAY[]::idcontextrow[];
    IF par_returnidcontext <> 0 THEN
        SELECT coalesce(array_agg(ROW(i.translation_unit_id, i.idcontext)::idcontextrow), ARRAY[]::idcontextrow[])
            INTO par_idcontexts FROM idcontexts_%% i WHERE i.translation_unit_id = ANY(par_ids);
    END IF;
    par_contextcontents := NULL;
    par_alignmentdatas := ARRAY[]::alignmentdatarow2[];
    par_stringattribs := ARRAY[]::stringattribrow[];
    par_numericattribs := ARRAY[]::numericattribrow[];
    par_datetimeattribs := ARRAY[]::datetimeattribrow2[];
    par_picklistattribs := ARRAY[]::picklistattribrow[];
    IF par_needattribs <> 0 THEN
        -- Rows come grouped by unit and field, as the reader expects.
        SELECT coalesce(array_agg(ROW(a.translation_unit_id, a.attribute_id, a.value)::stringattribrow
                ORDER BY a.translation_unit_id, a.attribute_id), ARRAY[]::stringattribrow[])
            INTO par_stringattribs FROM string_attributes_%% a WHERE a.translation_unit_id = ANY(par_ids);
        SELECT coalesce(array_agg(ROW(a.translation_unit_id, a.attribute_id, a.value)::numericattribrow
                ORDER BY a.translation_unit_id, a.attribute_id), ARRAY[]::numericattribrow[])
            INTO par_numericattribs FROM numeric_attributes_%% a WHERE a.translation_unit_id = ANY(par_ids);
        SELECT coalesce(array_agg(ROW(a.translation_unit_id, a.attribute_id, a.value)::datetimeattribrow2
                ORDER BY a.translation_unit_id, a.attribute_id), ARRAY[]::datetimeattribrow2[])
            INTO par_datetimeattribs FROM date_attributes_%% a WHERE a.translation_unit_id = ANY(par_ids);
        SELECT coalesce(array_agg(ROW(a.translation_unit_id, a.picklist_value_id)::picklistattribrow
                ORDER BY a.translation_unit_id, p.attribute_id), ARRAY[]::picklistattribrow[])
            INTO par_picklistattribs FROM picklist_attributes_%% a JOIN picklist_values_%% p ON p.id = a.picklist_value_id
            WHERE a.translation_unit_id = ANY(par_ids);
    END IF;
END
$$;

CREATE FUNCTION add_tu_batch3_%%(par_tubatch tudata7[], par_tufeatures tufeatures2[], par_tustringattributes tustringattributes[],
    par_tunumericattributes tunumericattributes[], par_tupicklistattributes tunumericattributes[], par_tudateattributes tudateattributes2[],
    par_tucontexts tucontexts[], par_tuidcontexts tuidcontexts[],
    par_has_string_attr smallint, par_has_numeric_attr smallint, par_has_date_attr smallint, par_has_picklist_attr smallint,
    par_has_tu_ctx smallint, par_has_id_ctx smallint, par_has_feature_1 smallint, par_has_feature_2 smallint,
    par_has_feature_4 smallint, par_has_feature_8 smallint,
    par_del_fi1 smallint, par_del_fi2 smallint, par_del_fi4 smallint, par_del_fi8 smallint, par_del_fragments smallint,
    par_del_contexts smallint, par_del_idcontexts smallint, par_del_attribs smallint,
    par_has_add smallint, par_has_update smallint, par_has_part_update smallint, par_tokenization_sig_hash bigint)
RETURNS TABLE (guid uuid, id integer)
LANGUAGE plpgsql AS $$
DECLARE
    r tudata7;
    tuid integer;
BEGIN
    FOREACH r IN ARRAY par_tubatch LOOP
        IF r.importtype = 0 THEN
            INSERT INTO translation_units_%% (guid, source_hash, source_segment, target_hash, target_segment, relaxed_hash,
                creation_date, creation_user, change_date, change_user, last_used_date, last_used_user, usage_counter,
                source_token_data, target_token_data, alignment_data, align_model_date, insert_date, serialization_version,
                source_tags, target_tags, format, origin, confirmationlevel, tokenization_sig_hash)
            VALUES (r.guid, r.source_hash, r.source_segment, r.target_hash, r.target_segment, r.relaxed_hash,
                r.creation_date, r.creation_user, r.change_date, r.change_user, r.last_used_date, r.last_used_user, r.usage_counter,
                r.source_token_data, r.target_token_data, r.alignment_data, nullif(r.align_model_date, '0001-01-01 00:00:00+00'::timestamptz),
                r.insert_date, r.serialization_version, r.source_tags, r.target_tags, r.format, r.origin, r.confirmationlevel,
                par_tokenization_sig_hash)
            RETURNING translation_units_%%.id INTO tuid;
        ELSE
            SELECT t.id INTO tuid FROM translation_units_%% t WHERE t.id = r.id OR t.guid = r.guid;
            IF tuid IS NULL THEN
                CONTINUE;
            END IF;
            IF r.importtype = 1 THEN
                UPDATE translation_units_%% t SET source_hash = r.source_hash, source_segment = r.source_segment,
                    target_hash = r.target_hash, target_segment = r.target_segment, relaxed_hash = r.relaxed_hash,
                    source_tags = r.source_tags, target_tags = r.target_tags,
                    source_token_data = coalesce(r.source_token_data, t.source_token_data),
                    target_token_data = coalesce(r.target_token_data, t.target_token_data),
                    tokenization_sig_hash = par_tokenization_sig_hash
                WHERE t.id = tuid;
            END IF;
            UPDATE translation_units_%% t SET creation_date = r.creation_date, creation_user = r.creation_user,
                change_date = r.change_date, change_user = r.change_user, last_used_date = r.last_used_date,
                last_used_user = r.last_used_user, usage_counter = r.usage_counter, format = r.format, origin = r.origin,
                confirmationlevel = r.confirmationlevel
            WHERE t.id = tuid;
            IF r.delete_fi1 <> 0 THEN DELETE FROM fuzzy_data_%% f WHERE f.translation_unit_id = tuid AND f.type = 1; END IF;
            IF r.delete_fi2 <> 0 THEN DELETE FROM fuzzy_data_%% f WHERE f.translation_unit_id = tuid AND f.type = 2; END IF;
            IF r.delete_fi4 <> 0 THEN DELETE FROM fuzzy_data_%% f WHERE f.translation_unit_id = tuid AND f.type = 4; END IF;
            IF r.delete_fi8 <> 0 THEN DELETE FROM fuzzy_data_%% f WHERE f.translation_unit_id = tuid AND f.type = 8; END IF;
            IF r.delete_contexts <> 0 THEN DELETE FROM contexts_%% c WHERE c.translation_unit_id = tuid; END IF;
            IF r.delete_idcontexts <> 0 THEN DELETE FROM idcontexts_%% c WHERE c.translation_unit_id = tuid; END IF;
            IF r.delete_attribs <> 0 THEN
                DELETE FROM string_attributes_%% a WHERE a.translation_unit_id = tuid;
                DELETE FROM numeric_attributes_%% a WHERE a.translation_unit_id = tuid;
                DELETE FROM date_attributes_%% a WHERE a.translation_unit_id = tuid;
                DELETE FROM picklist_attributes_%% a WHERE a.translation_unit_id = tuid;
            END IF;
        END IF;
        INSERT INTO fuzzy_data_%% (translation_unit_id, type, feature, length)
            SELECT tuid, f.type, f.feature, f.length FROM unnest(par_tufeatures) f WHERE f.guid = r.guid;
        INSERT INTO string_attributes_%% (translation_unit_id, attribute_id, value)
            SELECT tuid, a.attribute_id, a.value FROM unnest(par_tustringattributes) a WHERE a.guid = r.guid;
        INSERT INTO numeric_attributes_%% (translation_unit_id, attribute_id, value)
            SELECT tuid, a.attribute_id, a.value FROM unnest(par_tunumericattributes) a WHERE a.guid = r.guid;
        INSERT INTO date_attributes_%% (translation_unit_id, attribute_id, value)
            SELECT tuid, a.attribute_id, a.value FROM unnest(par_tudateattributes) a WHERE a.guid = r.guid;
        INSERT INTO picklist_attributes_%% (translation_unit_id, picklist_value_id)
            SELECT tuid, a.value FROM unnest(par_tupicklistattributes) a WHERE a.guid = r.guid;
        INSERT INTO contexts_%% (translation_unit_id, context1, context2)
            SELECT tuid, c.context1, c.context2 FROM unnest(par_tucontexts) c WHERE c.guid = r.guid;
        INSERT INTO idcontexts_%% (translation_unit_id, idcontext)
            SELECT tuid, c.idcontext FROM unnest(par_tuidcontexts) c WHERE c.guid = r.guid;
        guid := r.guid;
        id := tuid;
        RETURN NEXT;
    END LOOP;
END
$$;

CREATE FUNCTION update_tu2_%%(par_id integer, par_chd timestamptz, par_chu varchar, par_lud timestamptz, par_luu varchar,
    par_usc integer, par_format integer, par_origin integer, par_confirmationlevel integer)
RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    n integer;
BEGIN
    UPDATE translation_units_%% SET change_date = par_chd, change_user = par_chu, last_used_date = par_lud,
        last_used_user = par_luu, usage_counter = par_usc, format = par_format, origin = par_origin,
        confirmationlevel = par_confirmationlevel
    WHERE id = par_id;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

CREATE FUNCTION delete_attribute_values_%%(par_tu_id integer) RETURNS void
LANGUAGE sql AS $$
    DELETE FROM string_attributes_%% WHERE translation_unit_id = par_tu_id;
    DELETE FROM numeric_attributes_%% WHERE translation_unit_id = par_tu_id;
    DELETE FROM date_attributes_%% WHERE translation_unit_id = par_tu_id;
    DELETE FROM picklist_attributes_%% WHERE translation_unit_id = par_tu_id;
$$;

CREATE FUNCTION add_attribute_value2_%%(par_attribute_id integer, par_tu_id integer, par_date_value timestamptz,
    par_string_value varchar, par_numeric_value integer, par_picklist_value_id integer) RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    IF par_string_value IS NOT NULL THEN
        INSERT INTO string_attributes_%% VALUES (par_tu_id, par_attribute_id, par_string_value);
    ELSIF par_date_value IS NOT NULL THEN
        INSERT INTO date_attributes_%% VALUES (par_tu_id, par_attribute_id, par_date_value);
    ELSIF par_numeric_value IS NOT NULL THEN
        INSERT INTO numeric_attributes_%% VALUES (par_tu_id, par_attribute_id, par_numeric_value);
    ELSIF par_picklist_value_id IS NOT NULL THEN
        INSERT INTO picklist_attributes_%% VALUES (par_tu_id, par_picklist_value_id);
    END IF;
END
$$;

-- Exact search: the units whose source hash is one of those searched.
CREATE FUNCTION tm_tdb_search3_%%(par_source_hashes bigint[], par_count integer, par_filterparam filterparams[], par_needattribs integer,
    OUT par_tus turow2[], OUT par_contexts contextrow[], OUT par_idcontexts idcontextrow[],
    OUT par_contextcontents contextcontentrow[], OUT par_stringattribs stringattribrow[], OUT par_numericattribs numericattribrow[],
    OUT par_datetimeattribs datetimeattribrow2[], OUT par_picklistattribs picklistattribrow[], OUT par_alignmentdatas alignmentdatarow2[])
LANGUAGE sql STABLE AS $$
    SELECT * FROM tu_rows_%%(ARRAY(SELECT t.id FROM translation_units_%% t WHERE t.source_hash = ANY(par_source_hashes)
        ORDER BY t.change_date DESC, t.id LIMIT par_count), par_needattribs, 1)
$$;

-- Fuzzy search: for each searched segment, the units that share enough features of the index with it. The score of a
-- unit is the Dice coefficient of the two feature sets, 2 * shared / (searched + unit's), in percent.
CREATE FUNCTION batch_fuzzy_search5_%%(par_searchinfo fuzzysearchinfo[], par_minscore integer, par_pagesize integer,
    par_isconcordance integer, par_type integer, par_filterparam filterparams[], OUT par_tus turow2[], OUT par_results batchfuzzyresult[])
LANGUAGE plpgsql STABLE AS $$
DECLARE
    ids integer[];
BEGIN
    WITH searched AS (
        SELECT s.segmentix, s.feature, count(*) OVER (PARTITION BY s.segmentix) AS len
        FROM (SELECT DISTINCT segmentix, feature FROM unnest(par_searchinfo)) s
    ), shared AS (
        SELECT s.segmentix, f.translation_unit_id AS tuid, count(*) AS n, max(s.len) AS slen, max(f.length) AS tlen
        FROM searched s JOIN fuzzy_data_%% f ON f.type = par_type AND f.feature = s.feature
        GROUP BY s.segmentix, f.translation_unit_id
    ), scored AS (
        SELECT segmentix, tuid,
            CASE WHEN par_isconcordance <> 0 THEN 100.0 * n / slen ELSE 200.0 * n / (slen + tlen) END AS score
        FROM shared
    ), ranked AS (
        SELECT segmentix, tuid, score, row_number() OVER (PARTITION BY segmentix ORDER BY score DESC, tuid) AS rn
        FROM scored WHERE score >= par_minscore
    )
    SELECT coalesce(array_agg(ROW(segmentix, tuid)::batchfuzzyresult ORDER BY segmentix, rn), ARRAY[]::batchfuzzyresult[])
    INTO par_results FROM ranked WHERE rn <= par_pagesize;
    SELECT ARRAY(SELECT DISTINCT r.tuid FROM unnest(par_results) r) INTO ids;
    SELECT t.par_tus INTO par_tus FROM tu_rows_%%(ids, 0, 0) t;
END
$$;

CREATE FUNCTION get_full_tus_by_ids3_%%(par_tu_ids integer[],
    OUT par_tus turow2[], OUT par_contexts contextrow[], OUT par_idcontexts idcontextrow[],
    OUT par_contextcontents contextcontentrow[], OUT par_stringattribs stringattribrow[], OUT par_numericattribs numericattribrow[],
    OUT par_datetimeattribs datetimeattribrow2[], OUT par_picklistattribs picklistattribrow[], OUT par_alignmentdatas alignmentdatarow2[])
LANGUAGE sql STABLE AS $$
    SELECT * FROM tu_rows_%%(par_tu_ids, 1, 1)
$$;

-- The next units after (or before) an id, in id order.
CREATE FUNCTION get_tus_ex_f4_%%(par_start_after integer, par_count integer, par_forward integer, par_filterparam filterparams[],
    par_returnidcontext integer, par_includecontextcontent integer, par_cm_is_preceding_following smallint,
    OUT par_tus turow2[], OUT par_contexts contextrow[], OUT par_idcontexts idcontextrow[],
    OUT par_contextcontents contextcontentrow[], OUT par_stringattribs stringattribrow[], OUT par_numericattribs numericattribrow[],
    OUT par_datetimeattribs datetimeattribrow2[], OUT par_picklistattribs picklistattribrow[], OUT par_alignmentdatas alignmentdatarow2[])
LANGUAGE sql STABLE AS $$
    SELECT * FROM tu_rows_%%(CASE WHEN par_forward <> 0
            THEN ARRAY(SELECT id FROM translation_units_%% WHERE id > par_start_after ORDER BY id LIMIT par_count)
            ELSE ARRAY(SELECT id FROM translation_units_%% WHERE par_start_after = 0 OR id < par_start_after ORDER BY id DESC LIMIT par_count)
        END, 1, par_returnidcontext)
$$;

CREATE FUNCTION get_tu_count_%%() RETURNS integer
LANGUAGE sql STABLE AS $$
    SELECT count(*)::integer FROM translation_units_%%
$$;

CREATE FUNCTION get_tu_ids_%%(par_start_after integer, par_count integer, par_forward integer)
RETURNS TABLE (id integer, guid uuid)
LANGUAGE sql STABLE AS $$
    SELECT t.id, t.guid FROM translation_units_%% t
    WHERE (par_forward <> 0 AND t.id > par_start_after) OR (par_forward = 0 AND (par_start_after = 0 OR t.id < par_start_after))
    ORDER BY CASE WHEN par_forward <> 0 THEN t.id ELSE -t.id END
    LIMIT par_count
$$;

CREATE FUNCTION delete_tus_%%(par_tu_ids integer[], par_cm_is_preceding_following smallint, par_delete_orphan_contexts smallint)
RETURNS TABLE (id integer, guid uuid)
LANGUAGE sql AS $$
    DELETE FROM translation_units_%% t WHERE t.id = ANY(par_tu_ids) RETURNING t.id, t.guid
$$;

CREATE FUNCTION get_attributes_%%(par_id integer DEFAULT NULL, par_name varchar DEFAULT NULL)
RETURNS TABLE (id integer, guid uuid, name varchar, type integer)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.guid, a.name, a.type FROM attributes_%% a
    WHERE (par_id IS NULL OR a.id = par_id) AND (par_name IS NULL OR lower(a.name) = lower(par_name))
    ORDER BY a.id
$$;

CREATE FUNCTION get_attribute_picklist_%%(par_attribute_id integer DEFAULT NULL, par_id integer DEFAULT NULL)
RETURNS TABLE (id integer, guid uuid, value varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.id, p.guid, p.value FROM picklist_values_%% p
    WHERE (par_attribute_id IS NULL OR p.attribute_id = par_attribute_id) AND (par_id IS NULL OR p.id = par_id)
    ORDER BY p.id
$$;

CREATE FUNCTION add_attribute_%%(par_name varchar, par_type integer, par_guid uuid) RETURNS integer
LANGUAGE sql AS $$
    INSERT INTO attributes_%% (guid, name, type) VALUES (par_guid, par_name, par_type) RETURNING id
$$;

CREATE FUNCTION add_attributes_%%(par_attributes attributes[]) RETURNS TABLE (id integer, guid uuid)
LANGUAGE sql AS $$
    INSERT INTO attributes_%% (guid, name, type) SELECT a.guid, a.name, a.type FROM unnest(par_attributes) a
    RETURNING attributes_%%.id, attributes_%%.guid
$$;

CREATE FUNCTION add_picklist_value_%%(par_attribute_id integer, par_value varchar, par_guid uuid) RETURNS integer
LANGUAGE sql AS $$
    INSERT INTO picklist_values_%% (guid, attribute_id, value) VALUES (par_guid, par_attribute_id, par_value) RETURNING id
$$;

CREATE FUNCTION add_picklist_values_%%(par_picklistvalues picklistvalues[]) RETURNS TABLE (id integer, guid uuid)
LANGUAGE sql AS $$
    INSERT INTO picklist_values_%% (guid, attribute_id, value) SELECT p.guid, p.attribute_id, p.value FROM unnest(par_picklistvalues) p
    RETURNING picklist_values_%%.id, picklist_values_%%.guid
$$;

CREATE FUNCTION recompute_frequencies_%%() RETURNS void
LANGUAGE sql AS $$
    UPDATE translation_memories SET last_recompute_date = now(), last_recompute_size = (SELECT count(*) FROM translation_units_%%)
    WHERE id = %%
$$;

-- Reindexing: new hashes, texts, tokens and fuzzy features of the units (the features of each index replace the unit's).
CREATE PROCEDURE update_tu_data_batch3_%%(par_serialization_version integer, par_insert_date timestamptz, par_sig_hash bigint,
    par_cm_is_preceding_following integer, par_updatetudata updatetudata2[], par_fuzzydata1 fuzzyindexdata[],
    par_fuzzydata2 fuzzyindexdata[], par_fuzzydata4 fuzzyindexdata[], par_fuzzydata8 fuzzyindexdata[])
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE translation_units_%% t SET source_hash = u.source_hash, source_segment = u.source_text, target_hash = u.target_hash,
        target_segment = u.target_text, relaxed_hash = u.relaxed_hash,
        source_token_data = coalesce(u.source_token_data, t.source_token_data),
        target_token_data = coalesce(u.target_token_data, t.target_token_data),
        source_tags = u.source_tags, target_tags = u.target_tags, serialization_version = par_serialization_version,
        tokenization_sig_hash = par_sig_hash
    FROM unnest(par_updatetudata) u WHERE t.id = u.id;
    DELETE FROM fuzzy_data_%% f WHERE f.translation_unit_id IN (SELECT u.id FROM unnest(par_updatetudata) u);
    INSERT INTO fuzzy_data_%% (translation_unit_id, type, feature, length)
        SELECT d.translation_unit_id, x.type, d.feature, count(*) OVER (PARTITION BY x.type, d.translation_unit_id)
        FROM (SELECT 1 AS type, par_fuzzydata1 AS data UNION ALL SELECT 2, par_fuzzydata2 UNION ALL SELECT 4, par_fuzzydata4
              UNION ALL SELECT 8, par_fuzzydata8) x, unnest(x.data) d;
END
$$;
