-- Drops the translation memory container schema: every memory's own objects first, then the container's. Each command
-- runs on its own and a failing one (an object that is not there) is skipped.
DO $$
DECLARE
    r record;
BEGIN
    FOR r IN SELECT id FROM translation_memories LOOP
        PERFORM tm_dropschema_v2(r.id);
    END LOOP;
END
$$
GO
DO $$
DECLARE
    r record;
BEGIN
    FOR r IN SELECT p.oid::regprocedure AS sig, p.prokind FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
             WHERE n.nspname = current_schema() AND p.proname IN ('get_parameter', 'set_parameter', 'get_version_and_check_type_cache2',
                 'get_tms2', 'get_tms_by_resource2', 'add_tm2', 'update_tm2', 'tm_dropschema_v2', 'delete_tm', 'tm_cleanup_v2',
                 'get_resources', 'add_resource', 'update_resource', 'delete_resource', 'add_tm_resource', 'delete_tm_resource') LOOP
        IF r.prokind = 'p' THEN
            EXECUTE format('DROP PROCEDURE %s', r.sig);
        ELSE
            EXECUTE format('DROP FUNCTION %s', r.sig);
        END IF;
    END LOOP;
END
$$
GO
DROP TABLE IF EXISTS tm_resources, resources, translation_memories, parameters CASCADE
GO
DROP TYPE IF EXISTS tuidhashes, tudata7, tufeatures2, tustringattributes, tunumericattributes, tudateattributes2, tucontexts,
    tuidcontexts, filterparams, tuidwithcontext, fuzzysearchinfo, fuzzyindexdata, updatetudata2, groupedtuids, tualignmentdata2,
    tuswithmetadata2, contextrow, idcontextrow, contextcontentrow, stringattribrow, numericattribrow, datetimeattribrow2,
    picklistattribrow, alignmentdatarow2, turow2, batchfuzzyresult, tuiddtamatch, attributes, picklistvalues CASCADE
