-- PP_db: schema and lookup rows of the pig-fattening game (sqlite3 PP_db.db < PP_db.sql)
-- lookup tables
CREATE TABLE dp1_languages (iddp1_languages INTEGER PRIMARY KEY, language_name TEXT, font_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_mastertable_language (iddp1_mastertable_language INTEGER PRIMARY KEY, master_table TEXT, master_id INTEGER, iddp1_languages INTEGER, lang_text TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_forms (iddp1_forms INTEGER PRIMARY KEY, short_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_forms_languages (iddp1_forms_languages INTEGER PRIMARY KEY, iddp1_forms INTEGER, iddp1_languages INTEGER, category TEXT, short_name TEXT, lang_text TEXT, font_size INTEGER, element_height INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_popup_messages (iddp1_popup_messages INTEGER PRIMARY KEY, iddp1_languages INTEGER, situation1 TEXT, situation2 TEXT, message TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_tutorial_messages (iddp1_tutorial_messages INTEGER PRIMARY KEY, iddp1_languages INTEGER, group_name TEXT, short_name TEXT, message TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_state (iddp1_state INTEGER PRIMARY KEY, state_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_caste (iddp1_caste INTEGER PRIMARY KEY, caste_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_rural_urban (iddp1_rural_urban INTEGER PRIMARY KEY, ru_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_education (iddp1_education INTEGER PRIMARY KEY, name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_relations (iddp1_relations INTEGER PRIMARY KEY, relation_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_months (iddp1_months INTEGER PRIMARY KEY, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_fin_yr (iddp1_fin_yr INTEGER PRIMARY KEY, year INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_asset (iddp1_asset INTEGER PRIMARY KEY, asset TEXT, short_name TEXT, unit TEXT, display_order INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_pig_type (iddp1_pig_type INTEGER PRIMARY KEY, name TEXT, short_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_models (iddp1_models INTEGER PRIMARY KEY, short_name TEXT, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_pop (iddp1_pop INTEGER PRIMARY KEY, pop_name TEXT, short_name TEXT, is_monthly INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_cpm_iygp (iddp1_cpm_iygp INTEGER PRIMARY KEY, iddp1_pop INTEGER, iddp1_pig_type INTEGER, iddp1_state INTEGER, month INTEGER, cost_percentage DOUBLE, yield_percentage DOUBLE, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_feed_factor (iddp1_feed_factor INTEGER PRIMARY KEY, month INTEGER, feed_min DOUBLE, feed_max DOUBLE, fcr_min DOUBLE, fcr_max DOUBLE, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_clock_speed (iddp1_clock_speed INTEGER PRIMARY KEY, speed_name TEXT, no_of_seconds INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp1_scn (online_scn TEXT, offline_scn TEXT);
CREATE TABLE dp2_loan_source (iddp2_loan_source INTEGER PRIMARY KEY, loan_source TEXT, rate_interest DOUBLE, loan_limit INTEGER, iddp1_accounts INTEGER, iddp1_accounts_repay INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp7_price (iddp7_price INTEGER PRIMARY KEY, iddp1_fin_yr INTEGER, iddp1_pig_type INTEGER, min_price INTEGER, max_price INTEGER, rand_price DOUBLE, is_active INTEGER DEFAULT 1);
CREATE TABLE dp7_production_cost (iddp7_production_cost INTEGER PRIMARY KEY, iddp1_fin_yr INTEGER, iddp1_pig_type INTEGER, iddp1_state INTEGER, total_cost DOUBLE, yield DOUBLE, is_active INTEGER DEFAULT 1);
CREATE TABLE dp7_consumption (iddp7_consumption INTEGER PRIMARY KEY, iddp1_fin_yr INTEGER, iddp1_state INTEGER, asc_category TEXT, fcs INTEGER, edu_rvalue INTEGER, hel_rvalue INTEGER, ecc_rvalue INTEGER, is_active INTEGER DEFAULT 1);
CREATE TABLE dp3_good_practices_videos (iddp3_good_practices_videos INTEGER PRIMARY KEY, state_id INTEGER, practice_id INTEGER, crop_id INTEGER, video_name TEXT, is_active INTEGER DEFAULT 1);
-- tables the game writes
CREATE TABLE dp2_players (iddp2_players INTEGER PRIMARY KEY, name TEXT, mobile TEXT, email TEXT, gender TEXT, dob TEXT, age INTEGER, username TEXT, password TEXT, iddp1_languages INTEGER, iddp1_state INTEGER, game_level INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_player_profile (iddp2_player_profile INTEGER PRIMARY KEY, iddp2_players INTEGER, profile_name TEXT, family_head TEXT, family_head_toggle INTEGER, no_members INTEGER, "asc" TEXT, social_category TEXT, rural_urban TEXT, aadhar_no TEXT, bankaccount_no TEXT, bank_name TEXT, bank_branch TEXT, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_profile_members (iddp2_profile_members INTEGER PRIMARY KEY, iddp2_player_profile INTEGER, iddp2_players INTEGER, name TEXT, age INTEGER, dob TEXT, sex TEXT, iddp1_education INTEGER, relation TEXT, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_profile_asset (iddp2_profile_asset INTEGER PRIMARY KEY, iddp2_player_profile INTEGER, iddp2_players INTEGER, iddp1_asset INTEGER, asset_name TEXT, area DOUBLE, value DOUBLE, piglet_capacity INTEGER DEFAULT 0, ownership TEXT, watersource INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_games (iddp3_games INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp1_fin_yr INTEGER, iddp1_months INTEGER, game_name TEXT, game_cycle INTEGER, position_seconds INTEGER, game_status TEXT, comment TEXT, cash_available DOUBLE, level INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_farm_family (iddp2_farm_family INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, family_head TEXT, family_head_toggle INTEGER, no_members INTEGER, "asc" TEXT, social_category TEXT, rural_urban TEXT, aadhar_no TEXT, bankaccount_no TEXT, bank_name TEXT, bank_branch TEXT, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_family_members (iddp2_family_members INTEGER PRIMARY KEY, iddp2_farm_family INTEGER, iddp3_games INTEGER, iddp2_players INTEGER, name TEXT, age INTEGER, dob TEXT, sex TEXT, iddp1_education INTEGER, relation TEXT, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp2_family_asset (iddp2_family_assets INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_asset INTEGER, asset_name TEXT, area DOUBLE, value DOUBLE, piglet_capacity INTEGER DEFAULT 0, ownership TEXT, watersource INTEGER, is_sold INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_planning (iddp3_planning INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, game_cycle INTEGER, iddp2_family_asset INTEGER, iddp1_pig_type INTEGER, iddp1_models INTEGER, no_of_piglets INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_fattening (iddp3_fattening INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, iddp2_family_asset INTEGER, iddp1_pig_type INTEGER, pig_no INTEGER, pig_name TEXT, pig_age INTEGER, insurance_opted INTEGER, weight DOUBLE, is_dead INTEGER, total_damage DOUBLE, is_harvested INTEGER, is_sold INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_player_pop (iddp3_player_pop INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp3_fattening INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, iddp2_family_asset INTEGER, iddp1_pop INTEGER, iddp1_pig_type INTEGER, cost DOUBLE, yield DOUBLE, month INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_player_consumption (iddp3_player_consumption INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, game_cycle INTEGER, iddp1_fin_yr INTEGER, emx DOUBLE, ocx DOUBLE, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_main_scoreboard (iddp3_main_scoreboard INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, opening_balance DOUBLE DEFAULT 0, closing_balance DOUBLE DEFAULT 0, cash DOUBLE DEFAULT 0, fattening_cost DOUBLE DEFAULT 0, nice DOUBLE DEFAULT 0, networth DOUBLE DEFAULT 0, income DOUBLE DEFAULT 0, revenue DOUBLE DEFAULT 0, sales DOUBLE DEFAULT 0, consumption DOUBLE DEFAULT 0, loan DOUBLE DEFAULT 0, loan_interest DOUBLE DEFAULT 0, repayment DOUBLE DEFAULT 0, ins_prm DOUBLE DEFAULT 0, claim DOUBLE DEFAULT 0, buy_assets TEXT, sold_assets TEXT, net_assets TEXT, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_loan (iddp3_loan INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_fin_yr INTEGER, iddp2_loan_source INTEGER, game_cycle INTEGER, amount DOUBLE, tenure INTEGER, tenure_unit TEXT, month_loan_taken INTEGER, outstanding_amt DOUBLE, interest_amt DOUBLE, loan_closed INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_repayment (iddp3_repayment INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_loan INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, repay_amt DOUBLE, repay_month INTEGER, outstanding_amt DOUBLE, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_insurance (iddp3_insurance INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, game_cycle INTEGER, iddp3_fattening INTEGER, sum_insured DOUBLE, premium DOUBLE, claim_amount DOUBLE, damage DOUBLE, damage_month INTEGER, is_claimed INTEGER DEFAULT 0, claim_month INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_external_attacks (iddp3_external_attacks INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp3_fattening INTEGER, game_cycle INTEGER, attack_type TEXT, month INTEGER, is_medicated INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_production_store (iddp3_production_store INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, month INTEGER, "transaction" TEXT, production_id INTEGER, quantity_kg DOUBLE, price_per_kg DOUBLE, is_marketed INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_journal (iddp3_journal INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_accounts INTEGER, game_cycle INTEGER, iddp1_fin_yr INTEGER, transaction_type TEXT, amount DOUBLE, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp8_notifications (iddp8_notifications INTEGER PRIMARY KEY, iddp2_players INTEGER, iddp3_games INTEGER, iddp1_fin_yr INTEGER, game_cycle INTEGER, month INTEGER, notify_type TEXT, description TEXT, situation1 TEXT, situation2 TEXT, field_1 TEXT, field_2 TEXT, field_3 TEXT, field_4 TEXT, is_read INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
CREATE TABLE dp3_forgot_pwd (iddp3_forgot_pwd INTEGER PRIMARY KEY, iddp2_players INTEGER, is_active INTEGER, created_date TEXT, modified_date TEXT);
-- core lookups
INSERT INTO dp1_languages (iddp1_languages,language_name,font_name) VALUES
(1,'English','Arial');
INSERT INTO dp1_scn (online_scn,offline_scn) VALUES
('2000-01-01 00:00:00','2000-01-01 00:00:00');
INSERT INTO dp1_fin_yr (iddp1_fin_yr,year) VALUES
(1,2026),(2,2027),(3,2028),(4,2029),(5,2030),(6,2031),(7,2032),(8,2033),(9,2034),(10,2035),
(11,2036),(12,2037),(13,2038),(14,2039),(15,2040),(16,2041),(17,2042),(18,2043),(19,2044),(20,2045);
INSERT INTO dp1_months (iddp1_months) VALUES
(1),(2),(3),(4),(5),(6),(7),(8),(9),(10),(11),(12);
INSERT INTO dp1_state (iddp1_state,state_name) VALUES
(1,'Assam');
INSERT INTO dp1_caste (iddp1_caste,caste_name) VALUES
(1,'Others'),(2,'OBC'),(3,'SC'),(4,'ST');
INSERT INTO dp1_rural_urban (iddp1_rural_urban,ru_name) VALUES
(1,'Rural'),(2,'Urban'),(3,'Semi urban');
INSERT INTO dp1_education (iddp1_education,name) VALUES
(1,'Illiterate'),(2,'Primary'),(3,'Secondary'),(4,'Graduate');
INSERT INTO dp1_relations (iddp1_relations,relation_name) VALUES
(1,'Self'),(2,'Spouse'),(3,'Sister'),(4,'Brother'),(5,'Mother'),(6,'Father'),(7,'Son'),(8,'Daughter'),(9,'Others');
INSERT INTO dp1_asset (iddp1_asset,asset,short_name,unit,display_order) VALUES
(1,'Shed','shed','Pigs',1),(2,'Jewellery','jewels','Grams',2),(3,'Vehicle','vehicle','Nos',3),(5,'Cash','cash','INR',5);
INSERT INTO dp1_pig_type (iddp1_pig_type,name,short_name) VALUES
(1,'Desi','desi'),(2,'T&D','tnd');
INSERT INTO dp1_models (iddp1_models,short_name) VALUES
(1,'fat');
INSERT INTO dp1_pop (iddp1_pop,pop_name,short_name,is_monthly) VALUES
(1,'Procurement','procure',0),(2,'Feeding','feed',1),(3,'Vaccine','vaccine',0),(4,'Medicine','medicine',0),(7,'Cleaning','cleaning',0);
INSERT INTO dp1_clock_speed (iddp1_clock_speed,speed_name,no_of_seconds) VALUES
(1,'30 sec',30),(2,'60 sec',60),(3,'90 sec',90);
INSERT INTO dp2_loan_source (iddp2_loan_source,loan_source,rate_interest,loan_limit,iddp1_accounts,iddp1_accounts_repay) VALUES
(1,'Bank',9,50000,23001,23101),(2,'Cooperative Society',10,30000,23002,23102),
(3,'Microfinance Institutions',18,20000,23003,23103),(7,'Moneylender',36,10000,23007,23107);
-- fattening model: practice costs, weight gain, prices, costs and consumption
INSERT INTO dp1_cpm_iygp (iddp1_pop,iddp1_pig_type,iddp1_state,month,cost_percentage,yield_percentage) VALUES
(1,1,1,NULL,30,0),(2,1,1,1,7,10),(2,1,1,2,7,10),(2,1,1,3,7,10),(2,1,1,4,7,10),(2,1,1,5,7,10),(2,1,1,6,7,10),(2,1,1,7,7,10),
(2,1,1,8,7,10),(2,1,1,9,7,10),(2,1,1,10,7,10),(2,1,1,11,7,10),(2,1,1,12,7,10),(2,1,1,13,7,10),(2,1,1,14,7,10),(2,1,1,15,7,10),
(2,1,1,16,7,10),(2,1,1,17,7,10),(2,1,1,18,7,10),(2,1,1,19,7,10),(3,1,1,NULL,4,5),(4,1,1,NULL,5,5),(1,2,1,NULL,30,0),(2,2,1,1,7,10),
(2,2,1,2,7,10),(2,2,1,3,7,10),(2,2,1,4,7,10),(2,2,1,5,7,10),(2,2,1,6,7,10),(2,2,1,7,7,10),(2,2,1,8,7,10),(2,2,1,9,7,10),
(2,2,1,10,7,10),(2,2,1,11,7,10),(2,2,1,12,7,10),(2,2,1,13,7,10),(2,2,1,14,7,10),(2,2,1,15,7,10),(2,2,1,16,7,10),(2,2,1,17,7,10),
(2,2,1,18,7,10),(2,2,1,19,7,10),(3,2,1,NULL,4,5),(4,2,1,NULL,5,5);
INSERT INTO dp1_feed_factor (month,feed_min,feed_max,fcr_min,fcr_max) VALUES
(1,2.2,2.6,2.3,2.7),(2,2.3,2.7,2.6,3.0),(3,2.3,2.7,2.9,3.3),(4,2.2,2.6,3.2,3.6),
(5,2.1,2.5,3.5,3.9),(6,2.0,2.4,3.8,4.2),(7,1.9,2.3,4.1,4.5),(8,1.8,2.2,4.4,4.8);
INSERT INTO dp7_price (iddp1_fin_yr,iddp1_pig_type,min_price,max_price,rand_price) VALUES
(1,1,140,160,150),(1,2,150,170,160),(2,1,140,160,150),(2,2,150,170,160),(3,1,140,160,150),(3,2,150,170,160),(4,1,140,160,150),(4,2,150,170,160),
(5,1,140,160,150),(5,2,150,170,160),(6,1,140,160,150),(6,2,150,170,160),(7,1,140,160,150),(7,2,150,170,160),(8,1,140,160,150),(8,2,150,170,160),
(9,1,140,160,150),(9,2,150,170,160),(10,1,140,160,150),(10,2,150,170,160),(11,1,140,160,150),(11,2,150,170,160),(12,1,140,160,150),(12,2,150,170,160),
(13,1,140,160,150),(13,2,150,170,160),(14,1,140,160,150),(14,2,150,170,160),(15,1,140,160,150),(15,2,150,170,160),(16,1,140,160,150),(16,2,150,170,160),
(17,1,140,160,150),(17,2,150,170,160),(18,1,140,160,150),(18,2,150,170,160),(19,1,140,160,150),(19,2,150,170,160),(20,1,140,160,150),(20,2,150,170,160);
INSERT INTO dp7_production_cost (iddp1_fin_yr,iddp1_pig_type,iddp1_state,total_cost,yield) VALUES
(1,1,1,9000,80),(1,2,1,10000,95),(2,1,1,9000,80),(2,2,1,10000,95),(3,1,1,9000,80),(3,2,1,10000,95),(4,1,1,9000,80),(4,2,1,10000,95),
(5,1,1,9000,80),(5,2,1,10000,95),(6,1,1,9000,80),(6,2,1,10000,95),(7,1,1,9000,80),(7,2,1,10000,95),(8,1,1,9000,80),(8,2,1,10000,95),
(9,1,1,9000,80),(9,2,1,10000,95),(10,1,1,9000,80),(10,2,1,10000,95),(11,1,1,9000,80),(11,2,1,10000,95),(12,1,1,9000,80),(12,2,1,10000,95),
(13,1,1,9000,80),(13,2,1,10000,95),(14,1,1,9000,80),(14,2,1,10000,95),(15,1,1,9000,80),(15,2,1,10000,95),(16,1,1,9000,80),(16,2,1,10000,95),
(17,1,1,9000,80),(17,2,1,10000,95),(18,1,1,9000,80),(18,2,1,10000,95),(19,1,1,9000,80),(19,2,1,10000,95),(20,1,1,9000,80),(20,2,1,10000,95);
INSERT INTO dp7_consumption (iddp1_fin_yr,iddp1_state,asc_category,fcs,edu_rvalue,hel_rvalue,ecc_rvalue) VALUES
(1,1,'I',350,80,70,50),(1,1,'II',500,150,120,80),(1,1,'III',850,300,200,100),(2,1,'I',350,80,70,50),(2,1,'II',500,150,120,80),(2,1,'III',850,300,200,100),
(3,1,'I',350,80,70,50),(3,1,'II',500,150,120,80),(3,1,'III',850,300,200,100),(4,1,'I',350,80,70,50),(4,1,'II',500,150,120,80),(4,1,'III',850,300,200,100),
(5,1,'I',350,80,70,50),(5,1,'II',500,150,120,80),(5,1,'III',850,300,200,100),(6,1,'I',350,80,70,50),(6,1,'II',500,150,120,80),(6,1,'III',850,300,200,100),
(7,1,'I',350,80,70,50),(7,1,'II',500,150,120,80),(7,1,'III',850,300,200,100),(8,1,'I',350,80,70,50),(8,1,'II',500,150,120,80),(8,1,'III',850,300,200,100),
(9,1,'I',350,80,70,50),(9,1,'II',500,150,120,80),(9,1,'III',850,300,200,100),(10,1,'I',350,80,70,50),(10,1,'II',500,150,120,80),(10,1,'III',850,300,200,100),
(11,1,'I',350,80,70,50),(11,1,'II',500,150,120,80),(11,1,'III',850,300,200,100),(12,1,'I',350,80,70,50),(12,1,'II',500,150,120,80),(12,1,'III',850,300,200,100),
(13,1,'I',350,80,70,50),(13,1,'II',500,150,120,80),(13,1,'III',850,300,200,100),(14,1,'I',350,80,70,50),(14,1,'II',500,150,120,80),(14,1,'III',850,300,200,100),
(15,1,'I',350,80,70,50),(15,1,'II',500,150,120,80),(15,1,'III',850,300,200,100),(16,1,'I',350,80,70,50),(16,1,'II',500,150,120,80),(16,1,'III',850,300,200,100),
(17,1,'I',350,80,70,50),(17,1,'II',500,150,120,80),(17,1,'III',850,300,200,100),(18,1,'I',350,80,70,50),(18,1,'II',500,150,120,80),(18,1,'III',850,300,200,100),
(19,1,'I',350,80,70,50),(19,1,'II',500,150,120,80),(19,1,'III',850,300,200,100),(20,1,'I',350,80,70,50),(20,1,'II',500,150,120,80),(20,1,'III',850,300,200,100);
-- translations (master_table, master_id, language, text)
INSERT INTO dp1_mastertable_language (master_table,master_id,iddp1_languages,lang_text) VALUES
('state',1,1,'Assam'),('language',1,1,'English'),('caste',1,1,'Others'),('caste',2,1,'OBC'),
('caste',3,1,'SC'),('caste',4,1,'ST'),('rural_urban',1,1,'Rural'),('rural_urban',2,1,'Urban'),
('rural_urban',3,1,'Semi urban'),('education',1,1,'Illiterate'),('education',2,1,'Primary'),('education',3,1,'Secondary'),
('education',4,1,'Graduate'),('relations',1,1,'Self'),('relations',2,1,'Spouse'),('relations',3,1,'Sister'),
('relations',4,1,'Brother'),('relations',5,1,'Mother'),('relations',6,1,'Father'),('relations',7,1,'Son'),
('relations',8,1,'Daughter'),('relations',9,1,'Others'),('assets',1,1,'Shed'),('assets',2,1,'Jewellery'),
('assets',3,1,'Vehicle'),('assets',5,1,'Cash'),('asset_units',1,1,'Pigs'),('asset_units',2,1,'Grams'),
('asset_units',3,1,'Nos'),('asset_units',5,1,'INR'),('pig_type',1,1,'Desi'),('pig_type',2,1,'T&D'),
('pig_names',1,1,'Moti'),('pig_names',2,1,'Raja'),('pig_names',3,1,'Rani'),('pig_names',4,1,'Kalu'),
('pig_names',5,1,'Lali'),('loan_source',1,1,'Bank'),('loan_source',2,1,'Cooperative Society'),('loan_source',3,1,'Microfinance Institutions'),
('loan_source',7,1,'Moneylender'),('pop',1,1,'Procurement'),('pop',2,1,'Feeding'),('pop',3,1,'Vaccine'),
('pop',4,1,'Medicine'),('pop',7,1,'Cleaning'),('months',1,1,'January'),('months',2,1,'February'),
('months',3,1,'March'),('months',4,1,'April'),('months',5,1,'May'),('months',6,1,'June'),
('months',7,1,'July'),('months',8,1,'August'),('months',9,1,'September'),('months',10,1,'October'),
('months',11,1,'November'),('months',12,1,'December');
-- screen labels (text = key)
INSERT INTO dp1_forms (iddp1_forms,short_name) VALUES
(1,'frm_addcash'),(2,'frm_asset'),(3,'frm_assetdtlslist'),(4,'frm_buyandsell'),(5,'frm_changepwd'),(6,'frm_claim'),
(7,'frm_completeassetdtls'),(8,'frm_completefamilydtls'),(9,'frm_completeuserpro'),(10,'frm_cropandcost'),(11,'frm_cropinsurance'),(12,'frm_cropproduction'),
(13,'frm_cult'),(14,'frm_demandnote'),(15,'frm_familyinfo'),(16,'frm_familymem'),(17,'frm_fmlymemdtlslist'),(18,'frm_fpwd'),
(19,'frm_gamediary'),(20,'frm_gameicons'),(21,'frm_goodpractices'),(22,'frm_guide'),(23,'frm_hhecon'),(24,'frm_home'),
(25,'frm_insurance'),(26,'frm_loanborrow'),(27,'frm_loandetail'),(28,'frm_loanrepay'),(29,'frm_login'),(30,'frm_mainmenu'),
(31,'frm_newgame'),(32,'frm_packageofpractices'),(33,'frm_personalinfo'),(34,'frm_plan'),(35,'frm_playerprofile'),(36,'frm_reg'),
(37,'frm_returns'),(38,'frm_savedgame'),(39,'frm_sellingassetdtls'),(40,'frm_settings'),(41,'frm_userprofile'),(42,'frm_yieldsales');
INSERT INTO dp1_forms_languages (iddp1_forms,iddp1_languages,category,short_name,lang_text) VALUES
(1,1,'buttons','btn_add','btn_add'),(1,1,'buttons','btn_cancel','btn_cancel'),(1,1,'labels','lbl_addcash','lbl_addcash'),
(1,1,'labels','lbl_amount','lbl_amount'),(2,1,'buttons','btn_cancel','btn_cancel'),(2,1,'buttons','btn_no','btn_no'),
(2,1,'buttons','btn_ok','btn_ok'),(2,1,'buttons','btn_submit','btn_submit'),(2,1,'buttons','btn_yes','btn_yes'),
(2,1,'labels','lbl_amount','lbl_amount'),(2,1,'labels','lbl_asset','lbl_asset'),(2,1,'labels','lbl_assetdtls','lbl_assetdtls'),
(2,1,'labels','lbl_assetname','lbl_assetname'),(2,1,'labels','lbl_cash','lbl_cash'),(2,1,'labels','lbl_errenteramount','lbl_errenteramount'),
(2,1,'labels','lbl_errenterarea','lbl_errenterarea'),(2,1,'labels','lbl_errenterasset','lbl_errenterasset'),(2,1,'labels','lbl_errenterassetname','lbl_errenterassetname'),
(2,1,'labels','lbl_errenterunits','lbl_errenterunits'),(2,1,'labels','lbl_errentervalue','lbl_errentervalue'),(2,1,'labels','lbl_land','lbl_land'),
(2,1,'labels','lbl_mandatory','lbl_mandatory'),(2,1,'labels','lbl_manual','lbl_manual'),(2,1,'labels','lbl_noofpigs','lbl_noofpigs'),
(2,1,'labels','lbl_other','lbl_other'),(2,1,'labels','lbl_own','lbl_own'),(2,1,'labels','lbl_ownership','lbl_ownership'),
(2,1,'labels','lbl_rentlease','lbl_rentlease'),(2,1,'labels','lbl_shedcapcity','lbl_shedcapcity'),(2,1,'labels','lbl_shedname','lbl_shedname'),
(2,1,'labels','lbl_tapwater','lbl_tapwater'),(2,1,'labels','lbl_unit','lbl_unit'),(2,1,'labels','lbl_value','lbl_value'),
(2,1,'labels','lbl_watersource','lbl_watersource'),(3,1,'buttons','btn_addasset','btn_addasset'),(3,1,'buttons','btn_addcash','btn_addcash'),
(3,1,'buttons','btn_addland','btn_addland'),(3,1,'buttons','btn_back','btn_back'),(3,1,'buttons','btn_reducecash','btn_reducecash'),
(3,1,'labels','lbl_actions','lbl_actions'),(3,1,'labels','lbl_area','lbl_area'),(3,1,'labels','lbl_asset','lbl_asset'),
(3,1,'labels','lbl_assetdtlslist','lbl_assetdtlslist'),(3,1,'labels','lbl_cash','lbl_cash'),(3,1,'labels','lbl_irrtype','lbl_irrtype'),
(3,1,'labels','lbl_landdtls','lbl_landdtls'),(3,1,'labels','lbl_name','lbl_name'),(3,1,'labels','lbl_otherdtls','lbl_otherdtls'),
(3,1,'labels','lbl_ownership','lbl_ownership'),(3,1,'labels','lbl_plot','lbl_plot'),(3,1,'labels','lbl_units','lbl_units'),
(3,1,'labels','lbl_value','lbl_value'),(4,1,'buttons','btn_cancel','btn_cancel'),(4,1,'buttons','btn_submit','btn_submit'),
(4,1,'labels','lbl_actions','lbl_actions'),(4,1,'labels','lbl_area','lbl_area'),(4,1,'labels','lbl_asset','lbl_asset'),
(4,1,'labels','lbl_assetname','lbl_assetname'),(4,1,'labels','lbl_buy','lbl_buy'),(4,1,'labels','lbl_buysell','lbl_buysell'),
(4,1,'labels','lbl_cashinhand','lbl_cashinhand'),(4,1,'labels','lbl_irrigated','lbl_irrigated'),(4,1,'labels','lbl_irrigationtype','lbl_irrigationtype'),
(4,1,'labels','lbl_land','lbl_land'),(4,1,'labels','lbl_name','lbl_name'),(4,1,'labels','lbl_nonirrigated','lbl_nonirrigated'),
(4,1,'labels','lbl_other','lbl_other'),(4,1,'labels','lbl_plotname','lbl_plotname'),(4,1,'labels','lbl_sell','lbl_sell'),
(4,1,'labels','lbl_type','lbl_type'),(4,1,'labels','lbl_unit','lbl_unit'),(4,1,'labels','lbl_value','lbl_value'),
(5,1,'buttons','btn_cancel','btn_cancel'),(5,1,'buttons','btn_save','btn_save'),(5,1,'labels','lbl_cntpwd','lbl_cntpwd'),
(5,1,'labels','lbl_conpwd','lbl_conpwd'),(5,1,'labels','lbl_cpwd','lbl_cpwd'),(5,1,'labels','lbl_npwd','lbl_npwd'),
(6,1,'buttons','btn_ok','btn_ok'),(6,1,'labels','lbl_claimamt','lbl_claimamt'),(6,1,'labels','lbl_claimins','lbl_claimins'),
(6,1,'labels','lbl_crop','lbl_crop'),(6,1,'labels','lbl_plot','lbl_plot'),(6,1,'labels','lbl_premium','lbl_premium'),
(6,1,'labels','lbl_season','lbl_season'),(6,1,'labels','lbl_suminsured','lbl_suminsured'),(6,1,'labels','lbl_year','lbl_year'),
(7,1,'labels','lbl_assetname','lbl_assetname'),(7,1,'labels','lbl_assettyp','lbl_assettyp'),(7,1,'labels','lbl_capacity','lbl_capacity'),
(7,1,'labels','lbl_irrigationtyp','lbl_irrigationtyp'),(7,1,'labels','lbl_ownership','lbl_ownership'),(7,1,'labels','lbl_unit','lbl_unit'),
(7,1,'labels','lbl_value','lbl_value'),(8,1,'labels','lbl_age','lbl_age'),(8,1,'labels','lbl_education','lbl_education'),
(8,1,'labels','lbl_gender','lbl_gender'),(8,1,'labels','lbl_memname','lbl_memname'),(8,1,'labels','lbl_relation','lbl_relation'),
(9,1,'buttons','btn_assetdtls','btn_assetdtls'),(9,1,'buttons','btn_familydtls','btn_familydtls'),(9,1,'buttons','btn_userprofile','btn_userprofile'),
(9,1,'labels','lbl_aadharnum','lbl_aadharnum'),(9,1,'labels','lbl_bankaccnum','lbl_bankaccnum'),(9,1,'labels','lbl_bankbranch','lbl_bankbranch'),
(9,1,'labels','lbl_bankname','lbl_bankname'),(9,1,'labels','lbl_completeprofile','lbl_completeprofile'),(9,1,'labels','lbl_familyhead','lbl_familyhead'),
(9,1,'labels','lbl_membersnum','lbl_membersnum'),(9,1,'labels','lbl_monthlyexp','lbl_monthlyexp'),(9,1,'labels','lbl_playername','lbl_playername'),
(9,1,'labels','lbl_ruralurban','lbl_ruralurban'),(9,1,'labels','lbl_socialcategory','lbl_socialcategory'),(10,1,'labels','lbl_area','lbl_area'),
(10,1,'labels','lbl_cost','lbl_cost'),(10,1,'labels','lbl_crop','lbl_crop'),(10,1,'labels','lbl_plot','lbl_plot'),
(10,1,'labels','lbl_profit','lbl_profit'),(10,1,'labels','lbl_remarks','lbl_remarks'),(10,1,'labels','lbl_revenue','lbl_revenue'),
(10,1,'labels','lbl_totaldamage','lbl_totaldamage'),(11,1,'buttons','btn_cancel','btn_cancel'),(11,1,'buttons','btn_ok','btn_ok'),
(11,1,'labels','lbl_crop','lbl_crop'),(11,1,'labels','lbl_cropinsurance','lbl_cropinsurance'),(11,1,'labels','lbl_plot','lbl_plot'),
(11,1,'labels','lbl_premimum','lbl_premimum'),(11,1,'labels','lbl_tag','lbl_tag'),(12,1,'buttons','btn_ok','btn_ok'),
(12,1,'labels','lbl_crop','lbl_crop'),(12,1,'labels','lbl_cropproduction','lbl_cropproduction'),(12,1,'labels','lbl_plot','lbl_plot'),
(12,1,'labels','lbl_price','lbl_price'),(12,1,'labels','lbl_qty','lbl_qty'),(13,1,'labels','lbl_cash','lbl_cash'),
(13,1,'labels','lbl_cost','lbl_cost'),(13,1,'labels','lbl_cultivation','lbl_cultivation'),(13,1,'labels','lbl_income','lbl_income'),
(13,1,'labels','lbl_networth','lbl_networth'),(13,1,'labels','lbl_plot','lbl_plot'),(13,1,'labels','lbl_revenue','lbl_revenue'),
(13,1,'labels','lbl_season','lbl_season'),(13,1,'labels','lbl_year','lbl_year'),(14,1,'buttons','btn_ok','btn_ok'),
(14,1,'labels','lbl_demandnote','lbl_demandnote'),(14,1,'labels','lbl_intdue','lbl_intdue'),(14,1,'labels','lbl_loanamt','lbl_loanamt'),
(14,1,'labels','lbl_osamt','lbl_osamt'),(14,1,'labels','lbl_playerid','lbl_playerid'),(14,1,'labels','lbl_playername','lbl_playername'),
(14,1,'labels','lbl_season','lbl_season'),(14,1,'labels','lbl_source','lbl_source'),(14,1,'labels','lbl_year','lbl_year'),
(15,1,'buttons','btn_cancel','btn_cancel'),(15,1,'buttons','btn_submit','btn_submit'),(15,1,'labels','lbl_aadharno','lbl_aadharno'),
(15,1,'labels','lbl_bnkact','lbl_bnkact'),(15,1,'labels','lbl_bnkbrch','lbl_bnkbrch'),(15,1,'labels','lbl_bnkname','lbl_bnkname'),
(15,1,'labels','lbl_err_aadhar','lbl_err_aadhar'),(15,1,'labels','lbl_errenterexplevel','lbl_errenterexplevel'),(15,1,'labels','lbl_errenterfamilyhead','lbl_errenterfamilyhead'),
(15,1,'labels','lbl_errentermemno','lbl_errentermemno'),(15,1,'labels','lbl_errenterruralurban','lbl_errenterruralurban'),(15,1,'labels','lbl_errentersocialcat','lbl_errentersocialcat'),
(15,1,'labels','lbl_explevels','lbl_explevels'),(15,1,'labels','lbl_fmlyhead','lbl_fmlyhead'),(15,1,'labels','lbl_fmlyinfo','lbl_fmlyinfo'),
(15,1,'labels','lbl_fmlymem','lbl_fmlymem'),(15,1,'labels','lbl_head','lbl_head'),(15,1,'labels','lbl_monthlyexp','lbl_monthlyexp'),
(15,1,'labels','lbl_noofmem','lbl_noofmem'),(15,1,'labels','lbl_perfamily','lbl_perfamily'),(15,1,'labels','lbl_permonth','lbl_permonth'),
(15,1,'labels','lbl_ruralurb','lbl_ruralurb'),(15,1,'labels','lbl_socialcat','lbl_socialcat'),(16,1,'buttons','btn_ok','btn_ok'),
(16,1,'buttons','btn_submit','btn_submit'),(16,1,'labels','lbl_age','lbl_age'),(16,1,'labels','lbl_edu','lbl_edu'),
(16,1,'labels','lbl_errenterage','lbl_errenterage'),(16,1,'labels','lbl_errentereducation','lbl_errentereducation'),(16,1,'labels','lbl_errentername','lbl_errentername'),
(16,1,'labels','lbl_errenterrelation','lbl_errenterrelation'),(16,1,'labels','lbl_female','lbl_female'),(16,1,'labels','lbl_fmlymemdtls','lbl_fmlymemdtls'),
(16,1,'labels','lbl_gender','lbl_gender'),(16,1,'labels','lbl_male','lbl_male'),(16,1,'labels','lbl_name','lbl_name'),
(16,1,'labels','lbl_relation','lbl_relation'),(17,1,'buttons','btn_back','btn_back'),(17,1,'labels','lbl_age','lbl_age'),
(17,1,'labels','lbl_edit','lbl_edit'),(17,1,'labels','lbl_edu','lbl_edu'),(17,1,'labels','lbl_fmlymemdtlslist','lbl_fmlymemdtlslist'),
(17,1,'labels','lbl_gender','lbl_gender'),(17,1,'labels','lbl_name','lbl_name'),(17,1,'labels','lbl_relation','lbl_relation'),
(17,1,'labels','lbl_sno','lbl_sno'),(18,1,'buttons','btn_back','btn_back'),(18,1,'buttons','btn_submit','btn_submit'),
(18,1,'labels','lbl_emailid','lbl_emailid'),(18,1,'labels','lbl_errenteremail','lbl_errenteremail'),(18,1,'labels','lbl_errenterusername','lbl_errenterusername'),
(18,1,'labels','lbl_errorinvaliduserpwd','lbl_errorinvaliduserpwd'),(18,1,'labels','lbl_fpwd','lbl_fpwd'),(18,1,'labels','lbl_note','lbl_note'),
(18,1,'labels','lbl_username','lbl_username'),(19,1,'labels','lbl_gamediary','lbl_gamediary'),(19,1,'labels','lbl_message','lbl_message'),
(19,1,'labels','lbl_month','lbl_month'),(19,1,'labels','lbl_season','lbl_season'),(19,1,'labels','lbl_sno','lbl_sno'),
(19,1,'labels','lbl_year','lbl_year'),(20,1,'labels','lbl_claim','lbl_claim'),(20,1,'labels','lbl_cropplan','lbl_cropplan'),
(20,1,'labels','lbl_cultivation','lbl_cultivation'),(20,1,'labels','lbl_dashboard','lbl_dashboard'),(20,1,'labels','lbl_exitgame','lbl_exitgame'),
(20,1,'labels','lbl_gamediary','lbl_gamediary'),(20,1,'labels','lbl_guide','lbl_guide'),(20,1,'labels','lbl_loan','lbl_loan'),
(20,1,'labels','lbl_loanrepayment','lbl_loanrepayment'),(20,1,'labels','lbl_market','lbl_market'),(20,1,'labels','lbl_nextseason','lbl_nextseason'),
(21,1,'labels','lbl_cleaning','lbl_cleaning'),(21,1,'labels','lbl_desi','lbl_desi'),(21,1,'labels','lbl_feed','lbl_feed'),
(21,1,'labels','lbl_medication','lbl_medication'),(21,1,'labels','lbl_procure','lbl_procure'),(21,1,'labels','lbl_tnd','lbl_tnd'),
(21,1,'labels','lbl_vaccination','lbl_vaccination'),(22,1,'buttons','btn_next','btn_next'),(22,1,'buttons','btn_no','btn_no'),
(22,1,'buttons','btn_ok','btn_ok'),(22,1,'buttons','btn_prev','btn_prev'),(22,1,'buttons','btn_yes','btn_yes'),
(23,1,'labels','lbl_assetpurchased','lbl_assetpurchased'),(23,1,'labels','lbl_assetsold','lbl_assetsold'),(23,1,'labels','lbl_borrow','lbl_borrow'),
(23,1,'labels','lbl_closingasset','lbl_closingasset'),(23,1,'labels','lbl_closingcash','lbl_closingcash'),(23,1,'labels','lbl_closingnetworth','lbl_closingnetworth'),
(23,1,'labels','lbl_expinterest','lbl_expinterest'),(23,1,'labels','lbl_hhexp','lbl_hhexp'),(23,1,'labels','lbl_incomeenterprise','lbl_incomeenterprise'),
(23,1,'labels','lbl_insclaimreceived','lbl_insclaimreceived'),(23,1,'labels','lbl_netchangeinasset','lbl_netchangeinasset'),(23,1,'labels','lbl_neteffectofborrow','lbl_neteffectofborrow'),
(23,1,'labels','lbl_nethhcashflow','lbl_nethhcashflow'),(23,1,'labels','lbl_netincomeinsurance','lbl_netincomeinsurance'),(23,1,'labels','lbl_openingasset','lbl_openingasset'),
(23,1,'labels','lbl_openingcash','lbl_openingcash'),(23,1,'labels','lbl_opennetworth','lbl_opennetworth'),(23,1,'labels','lbl_otherhhincome','lbl_otherhhincome'),
(23,1,'labels','lbl_premiumpaid','lbl_premiumpaid'),(23,1,'labels','lbl_repayexcludintrest','lbl_repayexcludintrest'),(23,1,'labels','lbl_reventerprise','lbl_reventerprise'),
(24,1,'buttons','btn_login','btn_login'),(24,1,'buttons','btn_reg','btn_reg'),(25,1,'labels','lbl_area','lbl_area'),
(25,1,'labels','lbl_crop','lbl_crop'),(25,1,'labels','lbl_damage','lbl_damage'),(25,1,'labels','lbl_insuranceclaim','lbl_insuranceclaim'),
(25,1,'labels','lbl_plot','lbl_plot'),(25,1,'labels','lbl_premium','lbl_premium'),(25,1,'labels','lbl_suminsured','lbl_suminsured'),
(26,1,'buttons','btn_cancel','btn_cancel'),(26,1,'buttons','btn_ok','btn_ok'),(26,1,'labels','lbl_appliedamt','lbl_appliedamt'),
(26,1,'labels','lbl_loanapplied','lbl_loanapplied'),(26,1,'labels','lbl_loanbrrow','lbl_loanbrrow'),(26,1,'labels','lbl_loanrequiredamt','lbl_loanrequiredamt'),
(26,1,'labels','lbl_maxloan','lbl_maxloan'),(26,1,'labels','lbl_rate','lbl_rate'),(26,1,'labels','lbl_source','lbl_source'),
(27,1,'labels','lbl_interest','lbl_interest'),(27,1,'labels','lbl_loanamount','lbl_loanamount'),(27,1,'labels','lbl_osamt','lbl_osamt'),(27,1,'labels','lbl_repayment','lbl_repayment'),
(27,1,'labels','lbl_sourceofloan','lbl_sourceofloan'),(28,1,'buttons','btn_cancel','btn_cancel'),(28,1,'buttons','btn_ok','btn_ok'),
(28,1,'labels','lbl_avlblcash','lbl_avlblcash'),(28,1,'labels','lbl_interest','lbl_interest'),(28,1,'labels','lbl_loanamt','lbl_loanamt'),
(28,1,'labels','lbl_loanrepayment','lbl_loanrepayment'),(28,1,'labels','lbl_osamt','lbl_osamt'),(28,1,'labels','lbl_repayamt','lbl_repayamt'),
(28,1,'labels','lbl_source','lbl_source'),(29,1,'buttons','btn_cancel','btn_cancel'),(29,1,'buttons','btn_fpwd','btn_fpwd'),
(29,1,'buttons','btn_login','btn_login'),(29,1,'labels','lbl_errenterpassword','lbl_errenterpassword'),(29,1,'labels','lbl_errenterusername','lbl_errenterusername'),
(29,1,'labels','lbl_errorinvaliduserpwd','lbl_errorinvaliduserpwd'),(29,1,'labels','lbl_pwd','lbl_pwd'),(29,1,'labels','lbl_username','lbl_username'),
(30,1,'buttons','btn_back','btn_back'),(30,1,'buttons','btn_cpwd','btn_cpwd'),(30,1,'buttons','btn_newgame','btn_newgame'),
(30,1,'buttons','btn_personalinfo','btn_personalinfo'),(30,1,'buttons','btn_savedgame','btn_savedgame'),(30,1,'buttons','btn_setting','btn_setting'),
(30,1,'buttons','btn_sync','btn_sync'),(30,1,'buttons','btn_sync_delete','btn_sync_delete'),(30,1,'labels','lbl_playerid','lbl_playerid'),
(31,1,'buttons','btn_back','btn_back'),(31,1,'buttons','btn_start','btn_start'),(31,1,'labels','lbl_errselectseason','lbl_errselectseason'),
(31,1,'labels','lbl_errselectyear','lbl_errselectyear'),(31,1,'labels','lbl_season','lbl_season'),(31,1,'labels','lbl_year','lbl_year'),
(32,1,'buttons','btn_cancel','btn_cancel'),(32,1,'buttons','btn_ok','btn_ok'),(32,1,'buttons','btn_save','btn_save'),
(32,1,'labels','lbl_cost','lbl_cost'),(32,1,'labels','lbl_crop','lbl_crop'),(32,1,'labels','lbl_name','lbl_name'),
(32,1,'labels','lbl_packageofpractices','lbl_packageofpractices'),(32,1,'labels','lbl_plot','lbl_plot'),(32,1,'labels','lbl_practice','lbl_practice'),
(32,1,'labels','lbl_return','lbl_return'),(32,1,'labels','lbl_state','lbl_state'),(32,1,'labels','lbl_variety','lbl_variety'),
(33,1,'buttons','btn_assetdtls','btn_assetdtls'),(33,1,'buttons','btn_back','btn_back'),(33,1,'buttons','btn_fmlyinfo','btn_fmlyinfo'),
(33,1,'buttons','btn_fmlymem','btn_fmlymem'),(34,1,'labels','lbl_areaacre','lbl_areaacre'),(34,1,'labels','lbl_cost','lbl_cost'),(34,1,'labels','lbl_crop','lbl_crop'),
(34,1,'labels','lbl_cropplanning','lbl_cropplanning'),(34,1,'labels','lbl_income','lbl_income'),(34,1,'labels','lbl_plot','lbl_plot'),
(34,1,'labels','lbl_revenue','lbl_revenue'),(34,1,'labels','lbl_season','lbl_season'),(34,1,'labels','lbl_year','lbl_year'),
(35,1,'buttons','btn_assetdetails','btn_assetdetails'),(35,1,'buttons','btn_chngpwd','btn_chngpwd'),(35,1,'buttons','btn_profile','btn_profile'),
(35,1,'buttons','btn_settings','btn_settings'),(35,1,'labels','lbl_playername','lbl_playername'),(36,1,'buttons','btn_cancel','btn_cancel'),
(36,1,'buttons','btn_ok','btn_ok'),(36,1,'buttons','btn_submit','btn_submit'),(36,1,'labels','lbl_age','lbl_age'),
(36,1,'labels','lbl_agro','lbl_agro'),(36,1,'labels','lbl_cpwd','lbl_cpwd'),(36,1,'labels','lbl_email','lbl_email'),
(36,1,'labels','lbl_err_age_1','lbl_err_age_1'),(36,1,'labels','lbl_err_mail_1','lbl_err_mail_1'),(36,1,'labels','lbl_err_mobile_1','lbl_err_mobile_1'),
(36,1,'labels','lbl_err_mobile_2','lbl_err_mobile_2'),(36,1,'labels','lbl_err_pwd_1','lbl_err_pwd_1'),(36,1,'labels','lbl_errenterage','lbl_errenterage'),
(36,1,'labels','lbl_errentercnfpassword','lbl_errentercnfpassword'),(36,1,'labels','lbl_errenteremail','lbl_errenteremail'),(36,1,'labels','lbl_errenterlang','lbl_errenterlang'),
(36,1,'labels','lbl_errentermobile','lbl_errentermobile'),(36,1,'labels','lbl_errentername','lbl_errentername'),(36,1,'labels','lbl_errenterpassword','lbl_errenterpassword'),
(36,1,'labels','lbl_errenterstate','lbl_errenterstate'),(36,1,'labels','lbl_errenterusername','lbl_errenterusername'),(36,1,'labels','lbl_female','lbl_female'),
(36,1,'labels','lbl_gender','lbl_gender'),(36,1,'labels','lbl_heading','lbl_heading'),(36,1,'labels','lbl_lang','lbl_lang'),
(36,1,'labels','lbl_male','lbl_male'),(36,1,'labels','lbl_mobile','lbl_mobile'),(36,1,'labels','lbl_name','lbl_name'),
(36,1,'labels','lbl_pwd','lbl_pwd'),(36,1,'labels','lbl_state','lbl_state'),(36,1,'labels','lbl_username','lbl_username'),
(37,1,'labels','lbl_cashinhand','lbl_cashinhand'),(37,1,'labels','lbl_costofcult','lbl_costofcult'),(37,1,'labels','lbl_hhexp','lbl_hhexp'),
(37,1,'labels','lbl_netsavings','lbl_netsavings'),(37,1,'labels','lbl_totalcost','lbl_totalcost'),(37,1,'labels','lbl_totalnetworth','lbl_totalnetworth'),
(37,1,'labels','lbl_totalrevenue','lbl_totalrevenue'),(38,1,'buttons','btn_back','btn_back'),(38,1,'buttons','btn_play','btn_play'),
(38,1,'labels','lbl_cashinhand','lbl_cashinhand'),(38,1,'labels','lbl_crtseason','lbl_crtseason'),(38,1,'labels','lbl_crtyear','lbl_crtyear'),
(38,1,'labels','lbl_gamename/des','lbl_gamename/des'),(38,1,'labels','lbl_savegame','lbl_savegame'),(38,1,'labels','lbl_season','lbl_season'),
(38,1,'labels','lbl_strtyear','lbl_strtyear'),(39,1,'buttons','btn_display_sell','btn_display_sell'),(39,1,'labels','lbl_acer','lbl_acer'),
(39,1,'labels','lbl_ownership','lbl_ownership'),(39,1,'labels','lbl_sellingassetdetails','lbl_sellingassetdetails'),(39,1,'labels','lbl_sellingvalue','lbl_sellingvalue'),
(40,1,'buttons','btn_save','btn_save'),(40,1,'labels','lbl_clockconf','lbl_clockconf'),(40,1,'labels','lbl_onoff','lbl_onoff'),
(40,1,'labels','lbl_settings','lbl_settings'),(40,1,'labels','lbl_sound','lbl_sound'),(40,1,'labels','lbl_tutorial','lbl_tutorial'),
(40,1,'labels','lbl_videos','lbl_videos'),(41,1,'buttons','btn_analyticalrep','btn_analyticalrep'),(41,1,'buttons','btn_cropandcost','btn_cropandcost'),
(41,1,'buttons','btn_go','btn_go'),(41,1,'buttons','btn_householdeconomics','btn_householdeconomics'),(41,1,'buttons','btn_insurance','btn_insurance'),
(41,1,'buttons','btn_loandetails','btn_loandetails'),(41,1,'buttons','btn_return','btn_return'),(41,1,'buttons','btn_userprofile','btn_userprofile'),
(41,1,'labels','lbl_gameyear','lbl_gameyear'),(41,1,'labels','lbl_kldashboard','lbl_kldashboard'),(41,1,'labels','lbl_openingcash','lbl_openingcash'),
(41,1,'labels','lbl_playerid','lbl_playerid'),(41,1,'labels','lbl_season','lbl_season'),(41,1,'labels','lbl_year','lbl_year'),
(42,1,'buttons','btn_cancel','btn_cancel'),(42,1,'buttons','btn_ok','btn_ok'),(42,1,'labels','lbl_Price','lbl_Price'),
(42,1,'labels','lbl_Stock','lbl_Stock'),(42,1,'labels','lbl_amount','lbl_amount'),(42,1,'labels','lbl_crop','lbl_crop'),
(42,1,'labels','lbl_qty','lbl_qty'),(42,1,'labels','lbl_transport','lbl_transport'),(42,1,'labels','lbl_yieldsales','lbl_yieldsales');
-- popup and guide messages (text = key)
INSERT INTO dp1_popup_messages (iddp1_languages,situation1,situation2,message) VALUES
(1,'aadhar_ins','aadhar_ask','aadhar_ask'),(1,'all','all','all'),(1,'analytical_report','dead','dead'),
(1,'analytical_report','live','live'),(1,'analytical_report','sold','sold'),(1,'analytical_report','str_1','str_1'),
(1,'analytical_report','str_10','str_10'),(1,'analytical_report','str_11','str_11'),(1,'analytical_report','str_12','str_12'),
(1,'analytical_report','str_13','str_13'),(1,'analytical_report','str_14','str_14'),(1,'analytical_report','str_15','str_15'),
(1,'analytical_report','str_16','str_16'),(1,'analytical_report','str_17','str_17'),(1,'analytical_report','str_18','str_18'),
(1,'analytical_report','str_19','str_19'),(1,'analytical_report','str_2','str_2'),(1,'analytical_report','str_3','str_3'),
(1,'analytical_report','str_4','str_4'),(1,'analytical_report','str_5','str_5'),(1,'analytical_report','str_6','str_6'),
(1,'analytical_report','str_7','str_7'),(1,'analytical_report','str_8','str_8'),(1,'analytical_report','str_9','str_9'),
(1,'analytical_report','text_14','text_14'),(1,'analytical_report','text_15','text_15'),(1,'analytical_report','text_16','text_16'),
(1,'asset_details','btn_add','btn_add'),(1,'asset_details','btn_delete','btn_delete'),(1,'asset_details','btn_edit','btn_edit'),
(1,'asset_details','btn_sell','btn_sell'),(1,'asset_details','btn_view','btn_view'),(1,'bankacc_ins','bankacc_aks','bankacc_aks'),
(1,'bankbranch_ins','bankbranch_ask','bankbranch_ask'),(1,'bankname_ins','bankname_aks','bankname_aks'),(1,'btn_des','des_end','des_end'),
(1,'buy_sell','asset_name','asset_name'),(1,'buy_sell','capicity_limit','capicity_limit'),(1,'buy_sell','enter_area','enter_area'),
(1,'buy_sell','enter_value','enter_value'),(1,'buy_sell','invalid_area','invalid_area'),(1,'buy_sell','invalid_value','invalid_value'),
(1,'buy_sell','max_plot','max_plot'),(1,'buy_sell','pls_enter','pls_enter'),(1,'buy_sell','pls_invalid','pls_invalid'),
(1,'buy_sell','pls_units','pls_units'),(1,'buy_sell','pls_weight','pls_weight'),(1,'buy_sell','select_assets','select_assets'),
(1,'buy_sell','sell_success','sell_success'),(1,'cash_pop','no_cash','no_cash'),(1,'claim_pop','no_claim','no_claim'),
(1,'clean_success','applied_success','applied_success'),(1,'comma','comma',','),(1,'completed','cycle_ends','cycle_ends'),
(1,'disclaimer','disclaimer','disclaimer'),(1,'err_msg','atleast_onerow','atleast_onerow'),(1,'err_msg','checkbox_err','checkbox_err'),
(1,'err_msg','forget_loanamount','forget_loanamount'),(1,'err_msg','less_amount','less_amount'),(1,'err_msg','limit_exceed','limit_exceed'),
(1,'err_msg','msg_all','msg_all'),(1,'err_msg','msg_curr','msg_curr'),(1,'err_msg','msg_new','msg_new'),
(1,'err_msg','msg_success','msg_success'),(1,'err_msg','msg_wrong','msg_wrong'),(1,'err_msg','ncp','ncp'),
(1,'err_msg','osamount_err','osamount_err'),(1,'err_msg','pig_count','pig_count'),(1,'err_msg','pig_less','pig_less'),
(1,'err_msg','pig_more','pig_more'),(1,'exit_game','exit_msg','exit_msg'),(1,'expns_lvl','minus_sign','-'),
(1,'feed_good','feed_already','feed_already'),(1,'feed_pig','feed_die','feed_die'),(1,'feed_success','applied_success','applied_success'),
(1,'fin_year','lbl_frommonth','lbl_frommonth'),(1,'fin_year','lbl_tomonth','lbl_tomonth'),(1,'inr','inr','inr'),
(1,'ins_panel','err_msg','err_msg'),(1,'internet_popup','con_msg','con_msg'),(1,'kg','kg','kg'),
(1,'lbl_msg','video_msg','video_msg'),(1,'lbl_select','select_txt','select_txt'),(1,'loading','loading','loading'),
(1,'login_scene','asset_1','asset_1'),(1,'login_scene','asset_2','asset_2'),(1,'login_scene','asset_3','asset_3'),
(1,'login_scene','asset_4','asset_4'),(1,'login_scene','asset_list_1','asset_list_1'),(1,'login_scene','asset_list_2','asset_list_2'),
(1,'login_scene','basic_info','basic_info'),(1,'login_scene','family_details','family_details'),(1,'login_scene','re_register','re_register'),
(1,'login_scene','register','register'),(1,'login_scene','sync_msg_1','sync_msg_1'),(1,'login_scene','sync_msg_2','sync_msg_2'),
(1,'login_scene','sync_msg_3','sync_msg_3'),(1,'market_pop','pig_sold','pig_sold'),(1,'market_price','lbl_desi','lbl_desi'),
(1,'market_price','lbl_tnd','lbl_tnd'),(1,'max','max','max'),(1,'med_no','noto_apply','noto_apply'),
(1,'medi_success','applied_success','applied_success'),(1,'months','months','months'),(1,'no_internet','no_internet','no_internet'),
(1,'notifications','cleaning','cleaning'),(1,'notifications','dead_1','dead_1'),(1,'notifications','fattening','fattening'),
(1,'notifications','gp1','gp1'),(1,'notifications','gp4','gp4'),(1,'notifications','gp5','gp5'),
(1,'notifications','gp6','gp6'),(1,'notifications','gp7','gp7'),(1,'notifications','insurance','insurance'),
(1,'notifications','loan_1','loan_1'),(1,'notifications','loan_2','loan_2'),(1,'notifications','market1','market1'),
(1,'notifications','market2','market2'),(1,'notifications','planning1','planning1'),(1,'notifications','planning2','planning2'),
(1,'notifications','repayment','repayment'),(1,'notifications','sick_1','sick_1'),(1,'notifications','sick_2','sick_2'),
(1,'pholder_txt','enter_pwd','enter_pwd'),(1,'pig_dashbrd','pig_age','pig_age'),(1,'pig_dashbrd','pig_count','pig_count'),
(1,'pig_dashbrd','pig_weight','pig_weight'),(1,'pig_feed','all_died','all_died'),(1,'pig_good','no_feed','no_feed'),
(1,'pig_good','no_medicine','no_medicine'),(1,'pig_good','no_vaccine','no_vaccine'),(1,'pig_ins','ins_ask','ins_ask'),
(1,'pig_sell','no_pig','no_pig'),(1,'placeholder_txt','ac_no','ac_no'),(1,'placeholder_txt','adhar_no','adhar_no'),
(1,'placeholder_txt','bk_name','bk_name'),(1,'placeholder_txt','brch_name','brch_name'),(1,'plot_scene','alert_market','alert_market'),
(1,'plot_scene','claim_ok','claim_ok'),(1,'plot_scene','cult_err_1','cult_err_1'),(1,'plot_scene','cult_err_2','cult_err_2'),
(1,'plot_scene','cult_err_3','cult_err_3'),(1,'plot_scene','cult_msg_1','cult_msg_1'),(1,'plot_scene','cult_msg_2','cult_msg_2'),
(1,'plot_scene','demand_notice','demand_notice'),(1,'plot_scene','harvest_1','harvest_1'),(1,'plot_scene','insurance_1','insurance_1'),
(1,'plot_scene','loan_ok','loan_ok'),(1,'plot_scene','market_ok','market_ok'),(1,'plot_scene','plan_err_1','plan_err_1'),
(1,'plot_scene','plan_err_2','plan_err_2'),(1,'plot_scene','plan_msg_1','plan_msg_1'),(1,'plot_scene','plan_msg_3','plan_msg_3'),
(1,'plot_scene','plan_msg_4','plan_msg_4'),(1,'plot_scene','repay_ok','repay_ok'),(1,'plot_scene','take_loan','take_loan'),
(1,'pop_msg','next_season','next_season'),(1,'popup_btn','btn_cancel','btn_cancel'),(1,'popup_btn','btn_continue','btn_continue'),
(1,'popup_btn','btn_no','btn_no'),(1,'popup_btn','btn_ok','btn_ok'),(1,'popup_btn','btn_save','btn_save'),
(1,'popup_btn','btn_submit','btn_submit'),(1,'popup_btn','btn_yes','btn_yes'),(1,'price_list','per_kg','per_kg'),
(1,'procure_first','procure_msg','procure_msg'),(1,'procure_success','applied_success','applied_success'),(1,'scene_name','scene_cult','scene_cult'),
(1,'scene_name','scene_plan','scene_plan'),(1,'season_end','loss_msg','loss_msg'),(1,'season_end','profit_msg','profit_msg'),
(1,'select','select','select'),(1,'sell_asset','buy_success','buy_success'),(1,'shed_select','msg_part1','msg_part1'),
(1,'shed_select','msg_part2','msg_part2'),(1,'tut_harv','harv_end','harv_end'),(1,'tut_plan','plan_end','plan_end'),
(1,'tut_welcome','tut_msg1','tut_msg1'),(1,'unit','unit','unit'),(1,'vacn_success','applied_success','applied_success'),
(1,'wait_msg','sesn_end','sesn_end'),(1,'weight','weight','weight'),(1,'sheds','Shed 1','Shed 1'),
(1,'sheds','Shed 2','Shed 2'),(1,'sheds','Shed 3','Shed 3'),(1,'sheds','Shed 4','Shed 4'),
(1,'sheds','Shed 5','Shed 5'),(1,'sheds','Shed 6','Shed 6'),(1,'sheds','Shed 7','Shed 7'),
(1,'sheds','Shed 8','Shed 8'),(1,'loan_random','loan_refused','loan_refused');
INSERT INTO dp1_tutorial_messages (iddp1_languages,group_name,short_name,message) VALUES
(1,'btn_des','btn_des_1','btn_des_1'),(1,'btn_des','btn_des_2','btn_des_2'),
(1,'btn_des','btn_des_3','btn_des_3'),(1,'btn_des','btn_des_4','btn_des_4'),
(1,'btn_des','btn_des_5','btn_des_5'),(1,'btn_des','btn_des_6','btn_des_6'),
(1,'btn_des','btn_des_7','btn_des_7'),(1,'btn_des','btn_des_8','btn_des_8'),
(1,'btn_des','btn_des_9','btn_des_9'),(1,'btn_des','btn_des_10','btn_des_10');
