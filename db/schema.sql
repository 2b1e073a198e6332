-- The module's tables, one for each entity, and the views that its lists read.
drop table if exists "GuardControl", "GibddDeprivationArticle", "GibddDeprivation", "Person", "Inspectorate" cascade;

create table "Inspectorate" ("Id" bigserial primary key, "Code" text, "Name" text);

create table "Person" ("Id" bigserial primary key, "IsPhysical" boolean not null, "Surname" text, "Firstname" text,
    "Middlename" text, "BirthDate" timestamp, "Name" text, "Inn" text);

create table "GibddDeprivation" ("Id" bigserial primary key, "Inspectorate_Id" bigint references "Inspectorate",
    "Surname" text, "Firstname" text, "Middlename" text, "BirthDate" timestamp, "ActivateDate" timestamp, "EndDate" timestamp,
    "DeprivationMonthCount" integer);

create table "GibddDeprivationArticle" ("Id" bigserial primary key,
    "GibddDeprivation_Id" bigint not null references "GibddDeprivation" on delete cascade,
    "Part" text, "Article" text, "DeprivationMonthCount" integer);

create table "GuardControl" ("Id" bigserial primary key, "Inspectorate_Id" bigint references "Inspectorate",
    "Name" text, "IsPhysicalPerson" boolean not null, "BirthDate" timestamp, "INN" text, "Note" text);

create view "GibddDeprivationViewNew" as
    select d.*, i."Code" as "InspectorateCode" from "GibddDeprivation" d left join "Inspectorate" i on i."Id" = d."Inspectorate_Id";

create view "GuardControlViewNew" as select * from "GuardControl";

create view "PersonView" as
    select "Id", case when "IsPhysical" then concat_ws(' ', "Surname", "Firstname", "Middlename") else "Name" end as "Name",
        "IsPhysical", "BirthDate", "Inn"
    from "Person";
