-- 007_ChimPackPro: the tables of ChimPackDB that no other part ships, with the columns its queries,
-- INSERTs and readers name. The libraries (dosages, répartitions, E-pH, cinétique rédox,
-- indicateurs, équilibres, stabilité, Ellingham, binaires, orbitales frontières) are filled by the
-- code's own seeders when the start prepares the database (ChimPackDB.prepareDB); here only what no
-- code of the program writes. Flags read back with bool.Parse are BOOLEAN (System.Data.SQLite reads
-- them as True/False); TableCinRedox's flags are compared with "1", so INTEGER.

CREATE TABLE TableDosage (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, BecherListe TEXT, BuretteListe TEXT, Affichage INTEGER);

CREATE TABLE TableRepartition (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    AbscisseName TEXT, Data TEXT, Min REAL, Max REAL, TypeRepartition INTEGER, GrandeurRepartition INTEGER);

CREATE TABLE TableEpH (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur TEXT, Contenu TEXT, Affichage INTEGER, FlagEau BOOLEAN DEFAULT 0, OrigineSimulation INTEGER, Data BLOB);

CREATE TABLE TableCinRedox (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Etude INTEGER, EMin REAL, EMax REAL, IMin REAL, IMax REAL, FlagSomme INTEGER, FlagEau INTEGER,
    Systeme0 TEXT, Systeme1 TEXT, Systeme2 TEXT, FlagDosage INTEGER, InfoDosage TEXT);

-- Nature: the INDICATEUR value (0 ACIDE, 3 REDOX); colours "r#g#b".
CREATE TABLE TableIndicateurs (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Nature INTEGER, CouleurBas TEXT, CouleurHaut TEXT,
    CouleurNameBas TEXT, CouleurNameHaut TEXT, ValeurLimiteBas REAL, ValeurLimiteHaut REAL, ValeurVirage REAL,
    EspeceID INTEGER DEFAULT -1);

CREATE TABLE TableEquilibre (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, Contenu TEXT, Affichage INTEGER, DataImposed TEXT, QuantitesStr TEXT);

CREATE TABLE TableEquilibres (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, EspecesStr TEXT, ReactionsStr TEXT, QuantitesStr TEXT, Affichage INTEGER, DataImposed TEXT);

CREATE TABLE TableStability (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    T REAL, Reference TEXT, Abscisse TEXT, Ordonnee TEXT, Especes TEXT, DataImposed TEXT,
    StabilityX INTEGER, StabilityY INTEGER, MinX REAL, MaxX REAL, MinY REAL, MaxY REAL);

CREATE TABLE TableEllingham (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur TEXT, Contenu TEXT, Affichage INTEGER);

CREATE TABLE TableBinaire (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, SousDossier TEXT, Auteur TEXT,
    Version INTEGER DEFAULT 1, Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT,
    Cache TEXT, GrandeurBinaire INTEGER, FlagIso INTEGER, GrandeurAbscisse INTEGER, TRef REAL, PRef REAL,
    FormuleA TEXT, MasseA REAL, TA REAL, PA REAL, LA REAL, FormuleB TEXT, MasseB REAL, TB REAL, PB REAL, LB REAL,
    XAz REAL, TAz REAL, PAz REAL, InfoMiscibiliteA TEXT, InfoMiscibiliteB TEXT, InfoActivite TEXT,
    InfoDefini TEXT, InfoEutectique TEXT, InfoRefroidissement TEXT, OrigineSimulation INTEGER,
    FlagGenerique BOOLEAN DEFAULT 0, Data BLOB, FormatData INTEGER, Biblio TEXT);

CREATE TABLE TableOrbitalesFrontieres (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    FlagFragment BOOLEAN DEFAULT 0,
    Molecule1 TEXT, Format1 INTEGER, OM1 TEXT, Molecule2 TEXT, Format2 INTEGER, OM2 TEXT,
    Molecule3 TEXT, Format3 INTEGER, OM3 TEXT, Molecule4 TEXT, Format4 INTEGER, OM4 TEXT);

-- Files and computed entries: filled from the data folders (Documents, BarrieresRotation,
-- ChemStructPack) or by MOPAC (vibrations) when RegenereDB runs, and by the user's saves.
CREATE TABLE TableDocuments (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Extension TEXT, Data BLOB);

CREATE TABLE TableVibration (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, MolName TEXT, MolSmile TEXT,
    IndiceVibration INTEGER, MolDef TEXT, VibrationDef TEXT, Frequence REAL);

CREATE TABLE TableBarriereRotation (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Info TEXT, CAS TEXT,
    BarriereRotationDef TEXT);

CREATE TABLE TableBigMol (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Version INTEGER, Auteur TEXT, Dossier TEXT, Nom TEXT, IUPAC TEXT,
    Synonyme TEXT, CAS TEXT, Smiles TEXT, Inchy TEXT, Formule TEXT, Format TEXT, Geometrie TEXT, Info TEXT,
    Masse REAL, Fusion REAL, Ebullition REAL);

CREATE TABLE TableProprietesPhysiques (
    id INTEGER,
    formula TEXT, nombre TEXT, peso_molecular TEXT, tc TEXT, pc TEXT, vc TEXT, API TEXT, Cp_ideal_A TEXT,
    Cp_ideal_B TEXT, Cp_ideal_C TEXT, Cp_ideal_D TEXT, Cp_ideal_E TEXT, Cp_ideal_F TEXT, antoine_A TEXT, antoine_B TEXT, antoine_C TEXT,
    henry_A TEXT, henry_B TEXT, henry_C TEXT, henry_D TEXT, visco_A TEXT, visco_B TEXT, tension_A TEXT, tension_B TEXT,
    rhoS_DIPPR_EQ TEXT, rhoS_DIPPR_A TEXT, rhoS_DIPPR_B TEXT, rhoS_DIPPR_C TEXT, rhoS_DIPPR_D TEXT, rhoS_DIPPR_E TEXT, rhoS_DIPPR_tmin TEXT, rhoS_DIPPR_tmax TEXT,
    rhoL_DIPPR_EQ TEXT, rhoL_DIPPR_A TEXT, rhoL_DIPPR_B TEXT, rhoL_DIPPR_C TEXT, rhoL_DIPPR_D TEXT, rhoL_DIPPR_E TEXT, rhoL_DIPPR_tmin TEXT, rhoL_DIPPR_tmax TEXT,
    Pv_DIPPR_EQ TEXT, Pv_DIPPR_A TEXT, Pv_DIPPR_B TEXT, Pv_DIPPR_C TEXT, Pv_DIPPR_D TEXT, Pv_DIPPR_E TEXT, Pv_DIPPR_tmin TEXT, Pv_DIPPR_tmax TEXT,
    Hv_DIPPR_EQ TEXT, Hv_DIPPR_A TEXT, Hv_DIPPR_B TEXT, Hv_DIPPR_C TEXT, Hv_DIPPR_D TEXT, Hv_DIPPR_E TEXT, Hv_DIPPR_tmin TEXT, Hv_DIPPR_tmax TEXT,
    CpS_DIPPR_EQ TEXT, CpS_DIPPR_A TEXT, CpS_DIPPR_B TEXT, CpS_DIPPR_C TEXT, CpS_DIPPR_D TEXT, CpS_DIPPR_E TEXT, CpS_DIPPR_tmin TEXT, CpS_DIPPR_tmax TEXT,
    CpL_DIPPR_EQ TEXT, CpL_DIPPR_A TEXT, CpL_DIPPR_B TEXT, CpL_DIPPR_C TEXT, CpL_DIPPR_D TEXT, CpL_DIPPR_E TEXT, CpL_DIPPR_tmin TEXT, CpL_DIPPR_tmax TEXT,
    CpG_DIPPR_EQ TEXT, CpG_DIPPR_A TEXT, CpG_DIPPR_B TEXT, CpG_DIPPR_C TEXT, CpG_DIPPR_D TEXT, CpG_DIPPR_E TEXT, CpG_DIPPR_tmin TEXT, CpG_DIPPR_tmax TEXT,
    muL_DIPPR_EQ TEXT, muL_DIPPR_A TEXT, muL_DIPPR_B TEXT, muL_DIPPR_C TEXT, muL_DIPPR_D TEXT, muL_DIPPR_E TEXT, muL_DIPPR_tmin TEXT, muL_DIPPR_tmax TEXT,
    muG_DIPPR_EQ TEXT, muG_DIPPR_A TEXT, muG_DIPPR_B TEXT, muG_DIPPR_C TEXT, muG_DIPPR_D TEXT, muG_DIPPR_E TEXT, muG_DIPPR_tmin TEXT, muG_DIPPR_tmax TEXT,
    ThcondL_DIPPR_EQ TEXT, ThcondL_DIPPR_A TEXT, ThcondL_DIPPR_B TEXT, ThcondL_DIPPR_C TEXT, ThcondL_DIPPR_D TEXT, ThcondL_DIPPR_E TEXT, ThcondL_DIPPR_tmin TEXT, ThcondL_DIPPR_tmax TEXT,
    ThcondG_DIPPR_EQ TEXT, ThcondG_DIPPR_A TEXT, ThcondG_DIPPR_B TEXT, ThcondG_DIPPR_C TEXT, ThcondG_DIPPR_D TEXT, ThcondG_DIPPR_E TEXT, ThcondG_DIPPR_tmin TEXT, ThcondG_DIPPR_tmax TEXT,
    tension_DIPPR_EQ TEXT, tension_DIPPR_A TEXT, tension_DIPPR_B TEXT, tension_DIPPR_C TEXT, tension_DIPPR_D TEXT, tension_DIPPR_E TEXT, tension_DIPPR_tmin TEXT, tension_DIPPR_tmax TEXT,
    momento_dipolar TEXT, constante_volumen_liquido TEXT, constante_rackett TEXT, densidad_especifica TEXT, factor_acentrico TEXT, parametro_solubilidad TEXT, watson TEXT, MSRK_A TEXT,
    MSRK_B TEXT, Stiehl TEXT, t_ebullicion TEXT, t_fusion TEXT, CAS_id TEXT, formula_alternativa TEXT, UNIFAC TEXT, diametro_molecular TEXT,
    Eps_k TEXT, UNIQUAC_area TEXT, UNIQUAC_volumen TEXT, factor_acentrico_modificado TEXT, calor_formacion_gas TEXT, energia_libre_gas TEXT, volumen_wilson TEXT, calor_combustion_neto TEXT,
    calor_combustion_bruto TEXT, nombre_alternativo TEXT, volumen_caracteristico TEXT, calor_formacion_solido TEXT, energia_libre_solido TEXT, parametro_polar TEXT, smile TEXT);

-- As constructMolecularCrossReference creates it; the rows come from MolecularCrossReference.csv
-- when RegenereDB runs (the code reads no other source).
CREATE TABLE TableMolecularCrossReference (
    CAS TEXT UNIQUE NOT NULL, Name TEXT NOT NULL, Smiles TEXT NULL, InChiKey TEXT NULL, InChi TEXT NULL);

INSERT INTO TableMolecularCrossReference (CAS, Name, Smiles, InChiKey, InChi) VALUES
    ('7732-18-5', 'Eau', 'O', 'XLYOFNOQVPJJNP-UHFFFAOYSA-N', 'InChI=1S/H2O/h1H2'),
    ('67-56-1', 'Méthanol', 'CO', 'OKKJLVBELUTLKV-UHFFFAOYSA-N', 'InChI=1S/CH4O/c1-2/h2H,1H3'),
    ('64-17-5', 'Ethanol', 'CCO', 'LFQSCWFLJHTTHZ-UHFFFAOYSA-N', 'InChI=1S/C2H6O/c1-2-3/h3H,2H2,1H3'),
    ('67-64-1', 'Propanone', 'CC(=O)C', 'CSCPPACGZOOCGX-UHFFFAOYSA-N', 'InChI=1S/C3H6O/c1-3(2)4/h1-2H3'),
    ('64-19-7', 'Acide éthanoïque', 'CC(=O)O', 'QTBSBXVTEAMEQO-UHFFFAOYSA-N', 'InChI=1S/C2H4O2/c1-2(3)4/h1H3,(H,3,4)'),
    ('71-43-2', 'Benzène', 'c1ccccc1', 'UHOVQNZJYSORNB-UHFFFAOYSA-N', 'InChI=1S/C6H6/c1-2-4-6-5-3-1/h1-6H');

-- Copies used by Sauvegarde (_reserve), Restaure and Reinitialise (_origine, filled by prepareDB):
-- INSERT INTO ... SELECT * FROM ..., so each copy has its table's columns in the same order. The
-- TableMol and TableEpotCR copies take them from data/002_TelbeTra.sql, which runs before this file;
-- data/009_Cinetique.sql makes the TableCinetique ones.
CREATE TABLE TableDosage_origine AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE TableDosage_reserve AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE TableDocuments_origine AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE TableDocuments_reserve AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE TableVibration_origine AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE TableVibration_reserve AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE TableBarriereRotation_origine AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE TableBarriereRotation_reserve AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE TableMol_origine AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE TableMol_reserve AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE TableEpotCR_origine AS SELECT * FROM TableEpotCR WHERE 0;
CREATE TABLE TableEpotCR_reserve AS SELECT * FROM TableEpotCR WHERE 0;
